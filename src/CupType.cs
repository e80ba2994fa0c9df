/// <summary>
/// Kind of cup (ObsCup.cupType); no code reads it.
/// </summary>
public enum CupType
{
    Normal = 0,
}
