/// <summary>
/// Two parameterless calls, save and load, neither returning a value.
/// </summary>
public interface Storage
{
    void save();
    void load();
}
