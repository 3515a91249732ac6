/// <summary>
/// Базовый интерфейс поведения элемента
/// </summary>
public interface IBehavior
{
    /// <summary>
    /// Takes and returns nothing; IControllable attaches implementers through AddBehavior.
    /// </summary>
    void Job();
}
