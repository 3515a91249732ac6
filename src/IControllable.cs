/*
 * Lets IBehavior instances be attached to and detached from an element that exposes its
 * GameObject.
 */
using UnityEngine;

/// <summary>
/// Базовый интерфейс элемента с которым можно взаимодействовать
/// </summary>
public interface IControllable : IGameObject
{
    void AddBehavior(IBehavior behavior);
    void RemoveBehavior(IBehavior behavior);
}
