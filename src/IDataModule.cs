/// <summary>
/// Contract for a named data module with hooks for being registered and unregistered.
/// </summary>
public interface IDataModule
{
	string GetName();

	void OnRegister();

	void OnUnregister();
}
