/*
 * Owns the interface camera and routes pointer input to interface elements. Create builds an
 * orthographic camera that draws only layer 8 over the main camera. Awake registers the UIEvent
 * elements beneath it by depth and starts a timer whose ticks poll input. Each touch, or the left
 * mouse button in the editor, goes to the first element in ascending depth that accepts it. That
 * element keeps the touch until it ends.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// <para>Класс менеджер для работы с элементами UI</para>
/// </summary>
public class UIManager : MonoBehaviour
{

    private const int DEFAULT_DEPTH = 0;
    private const int TOUCHES_COUNT = 5;
    private const string ClassName = "UIManager";

    /// <summary>
    /// Sorted by depth ascending, so lower values are hit-tested first and win over elements
    /// beneath them.
    /// </summary>
    private Sorter<UIEvent, int, List<UIEvent>> elements;
    public UIEvent[] touches;
    private Camera uiCamera;

    private bool revertFogState;

    public UIManager()
    {

    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public static UIManager Create()
    {
        var uiGO = new GameObject(UIManager.ClassName);
        // The camera is added before UIManager, because adding UIManager runs Awake, and Awake's
        // Init reads this camera.
        var c = uiGO.AddComponent<Camera>();
        c.orthographic = true;
        // Half the view height is 1 world unit; clearing only depth draws the interface over the
        // main camera's image.
        c.orthographicSize = 1f;
        c.clearFlags = CameraClearFlags.Depth;
        c.cullingMask = 1 << UIElement.LAYER;

        var ui = uiGO.AddComponent<UIManager>();
        // Setting a tag requires it to exist in the project's tag list; current finds the manager
        // by this tag.
        ui.tag = UIManager.ClassName;

        var main = Camera.main;
        ui.transform.position = main.transform.position;
        ui.transform.parent = main.transform;
        // Clearing bit 8 removes layer 8 from the main camera, so interface objects are drawn only
        // by this camera.
        main.cullingMask = main.cullingMask & ~(1 << UIElement.LAYER);

        return ui;
    }



    /// <summary>
    /// Gets the current.
    /// <para>comparable with instance</para>
    /// </summary>
    /// <value>The current.</value>
    public static UIManager current
    {
        get
        {
            var go = GameObject.FindWithTag(UIManager.ClassName);
            if (go != null)
            {
                return go.GetComponent<UIManager>();
            }

            return null;
        }
    }

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        Init();

        var clockTimer = Timer.Create<ClockTimer>(gameObject);
        clockTimer.OnTick += OnTimerTick;
    }

    /// <summary>
    /// Raises the timer tick event.
    /// </summary>
    /// <param name="t">Timer.</param>
    /// <param name="deltaTime">Delta time.</param>
    private void OnTimerTick(Timer t, float deltaTime)
    {
        if (Application.isEditor)
        {
            CheckMouse();
        }
        else
        {
            CheckTouches(Input.touches);
        }
    }

    /// <summary>
    /// Adds the element.
    /// </summary>
    /// <param name="element">Element.</param>
    public void AddElement(UIElement element)
    {
        // Registers the element and all its descendants, inactive ones included, that implement
        // UIEvent; nothing is deduplicated, so adding twice registers twice.
        if (Application.isPlaying)
        {
            var itemsToAdd = element.GetComponentsInChildren<UIElement>(true);
            foreach (var child in itemsToAdd)
            {
                if (child is UIEvent)
                {
                    elements.Add(child as UIEvent, child.depth);
                }
            }
        }
    }

    public void AddElement(UIElement element, Vector2 location)
    {
        AddElement(element);
        element.position = new Vector3(location.x, location.y, element.position.z);
    }

    /// <summary>
    /// Removes the element.
    /// </summary>
    /// <param name="element">Element.</param>
    public void RemoveElement(UIElement element)
    {
        // Removes the element and all its descendants that implement UIEvent, as AddElement
        // registered them.
        foreach (var child in element.GetComponentsInChildren<UIElement>(true))
        {
            var uie = child as UIEvent;
            if (uie != null)
            {
                elements.Remove(uie);
            }
        }
    }

    private void Init()
    {
        uiCamera = camera;
        touches = new UIEvent[TOUCHES_COUNT];

        elements = new Sorter<UIEvent, int, List<UIEvent>>();

        var itemsToAdd = gameObject.GetComponentsInChildren<UIElement>();
        foreach (var child in itemsToAdd)
        {
            if (child is UIEvent)
            {
                elements.Add(child as UIEvent, child.depth);
            }
        }
    }

    /// <summary>
    /// Checks the mouse.
    /// </summary>
    private void CheckMouse()
    {
        if (Input.GetMouseButtonDown(0))
        {
            CheckTouch(0, TouchPhase.Began, Input.mousePosition);
        }
        // GetMouseButton is already true on the press frame, so that frame sends Began followed by
        // Moved.
        if (Input.GetMouseButton(0))
        {
            CheckTouch(0, TouchPhase.Moved, Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0))
        {
            CheckTouch(0, TouchPhase.Ended, Input.mousePosition);
        }
    }

    /// <summary>
    /// Checks the touch.
    /// </summary>
    /// <param name="id">Identifier.</param>
    /// <param name="phase">Phase.</param>
    /// <param name="point">Point.</param>
    private void CheckTouch(int id, TouchPhase phase, Vector2 point)
    {
        if (id < TOUCHES_COUNT)
        {
            var ray = uiCamera.ScreenPointToRay(point);
            // A captured finger gets every later phase wherever it is; Ended or Canceled frees the
            // slot.
            if (touches[id] != null)
            {
                touches[id].SetEvent(phase, ray);
                if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled)
                {
                    touches[id] = null;
                }
            }
            else
            {
                // sortedList is a copy, so handlers that add or remove elements do not break this
                // loop. An element that contains the ray but rejects the event lets the search
                // continue to the next depth.
                foreach (var uie in elements.sortedList)
                {
                    if (uie != null && uie.Contains(ray))
                    {
                        if (uie.SetEvent(phase, ray))
                        {
                            touches[id] = uie;
                            if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled)
                            {
                                touches[id] = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    private void CheckTouches(Touch[] array)
    {
        foreach (var t in array)
        {
            CheckTouch(t.fingerId, t.phase, t.position);
        }
    }

    private void OnPreRender()
    {
        // RenderSettings.fog is global, so the main camera's setting is saved before this camera
        // renders and restored afterwards.
        revertFogState = RenderSettings.fog;
        RenderSettings.fog = false;
    }

    private void OnPostRender()
    {
        RenderSettings.fog = revertFogState;
    }
}
