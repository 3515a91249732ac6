/// <summary>
/// Базовый интерфейс передвигаемого элемента
/// </summary>
public interface IMovable
{
    float speed { get; }
    /// <summary>
    /// Takes a single float; speed above is exposed for reading only.
    /// </summary>
    void StopOnTime(float time);
}
