/// <summary>
/// Базовый интерфейс элемента жертвы
/// </summary>
public interface IPrey : IDamageable, IWatcher
{
    /// <summary>
    /// Receives the IPredator involved; Hit and CanSee come from the base interfaces.
    /// </summary>
    void Scarry(IPredator predator);
}
