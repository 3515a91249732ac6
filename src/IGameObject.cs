/*
 * Exposes the Unity GameObject behind a game element; IControllable and IDamageable build on it.
 */
using UnityEngine;

/// <summary>
/// Базовый интерфейс к абстрактному игровому элементу 
/// </summary>
public interface IGameObject
{
    GameObject go { get; }
}
