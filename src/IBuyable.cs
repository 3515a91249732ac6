/// <summary>
/// Базовый интерфейс покупаемомого элемента
/// </summary>
public interface IBuyable
{
    /// <summary>
    /// Read-only text and integer price that every purchasable item exposes.
    /// </summary>
    string description { get; }
    int price { get; }
}
