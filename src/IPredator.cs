/// <summary>
/// Базовый интерфейс элемента хищника
/// </summary>
public interface IPredator : IDamageable, IWatcher
{
    /// <summary>
    /// Accepts any IDamageable, so predators, being damageable themselves, can also be targets.
    /// </summary>
    void Attack(IDamageable prey);
    void Bite();
}
