/*
 * Single visibility query on a Transform, inherited by both IPredator and IPrey.
 */
using UnityEngine;

/// <summary>
/// Базовый интерфейс к элементу расматриваещему другие элементы
/// </summary>
public interface IWatcher
{
    bool CanSee(Transform go);
}
