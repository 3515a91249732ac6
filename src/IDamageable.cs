/// <summary>
/// Базовый интерфейс элемента на который можно наносить вред
/// </summary>
public interface IDamageable : IGameObject
{
    /// <summary>
    /// Receives the attacking IPredator and a float amount, and returns a bool.
    /// </summary>
    bool Hit(IPredator predator, float damage);
}
