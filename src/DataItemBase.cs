/// <summary>
/// Base of the data rows that list views hand to their items.
/// </summary>
public class DataItemBase
{
}
