/// <summary>
/// Contract for objects that can register and unregister themselves.
/// </summary>
public interface IRegister
{
	void Register();
	void Unregister();
}
