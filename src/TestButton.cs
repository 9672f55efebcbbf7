using System.Collections;
using UnityEngine;

public class TestButton : MonoBehaviour
{
    #region variable
    public enum ARGTYPE { Integer, String, Gameobject };

    /// <summary>
    /// The event object.
    /// </summary>
    public GameObject EventObject;

    /// <summary>
    /// This buttons transform.
    /// </summary>
    [HideInInspector]
    public Transform trans;

    /// <summary>
    ///  The script on which the target method is called when no action is set.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    public MonoBehaviour reference;

    /// <summary>
    /// Target method.
    /// </summary>
    [HideInInspector]
    public string method;

    /// <summary>
    /// What trigger will be used to trigger the option.
    /// </summary>
    public TriggerOn triggerOn = TriggerOn.Down;

    /// <summary>
    /// Buttons initial scale.
    /// </summary>
    [HideInInspector]
    public Vector3 initialScale;

    /// <summary>
    /// The buttons targeted scale.
    /// </summary>
    public float targetScale;

    System.Action<int> action1;
    System.Action<string> action2;
    System.Action<GameObject> action3;
    System.Action action;

    /// <summary>
    /// The int argument value to send to method..
    /// </summary>
    [HideInInspector]
    public int actionIntArg;

    /// <summary>
    /// The string argument value to send to method.
    /// </summary>
    [HideInInspector]
    public string actionStrArg = string.Empty;
    
    /// <summary>
    /// The name of the button that contains the method being called.
    /// </summary>
    [HideInInspector]
    public string actionSourceName;

    /// <summary>
    /// What type of parameter argument the method uses.
    /// </summary>
    [HideInInspector]
    public ARGTYPE argType;

    // Tweening vars..
    private bool wasDown = false;
    private float timer = 0;
    #endregion

    #region methods
    // Use this for initialization.
    public void Awake()
    {
        // initialScale is the base for every tween step, so it is read before any scaling happens.
        trans = transform;
        initialScale = trans.localScale;
    }

    public void OnMouseDown()
    {
        if (!PRIDALIN.InputX.enabled)
            return;

        wasDown = true;
        StartCoroutine(MouseDown());

        if (triggerOn == TriggerOn.Down)
            FireEvent();
    }

    void OnMouseExit()
    {
        if (!PRIDALIN.InputX.enabled)
            return;

        // wasDown makes the shrink start once, on exit or release, whichever comes first.
        if (wasDown)
        {
            wasDown = false;
            // Stops the grow coroutine so two coroutines never write localScale at the same time.
            StopAllCoroutines();
            StartCoroutine(MouseUp());
        }
    }

    public void OnMouseUp()
    {
        if (!PRIDALIN.InputX.enabled)
            return;

        if (wasDown)
        {
            wasDown = false;
            StopAllCoroutines();
            StartCoroutine(MouseUp());
        }
    }

    public void OnMouseUpAsButton()
    {
        if (!PRIDALIN.InputX.enabled)
            return;

        // OnMouseUpAsButton fires only when the release happens over the same collider that was
        // pressed; Down fires already on press.
        if (triggerOn != TriggerOn.Click)
            return;

        FireEvent();
    }

    /// <summary>
    /// Fires the event.
    /// </summary>
    public void FireEvent()
    {
        // Only the first set callback runs, in the order: no argument, int, string, GameObject.
        // Without one, method is sent to reference, with argType picking the argument; any argType
        // other than Integer or Gameobject sends the string.
        if (action != null)
            action();
        else if (action1 != null)
            action1(actionIntArg);
        else if (action2 != null)
            action2(actionStrArg);
        else if (action3 != null)
            action3(gameObject);
        else if (argType == ARGTYPE.Integer)
            reference.SendMessage(method, actionIntArg);
        else if (argType == ARGTYPE.Gameobject)
            reference.SendMessage(method, gameObject);
        else
            reference.SendMessage(method, actionStrArg);
        
    }

    /// <summary>
    /// Sets the action for the button.
    /// </summary>
    /// <param name="a">A.</param>
    public void SetAction(System.Action a)
    {
        action = a;
    }

    /// <summary>
    /// Sets the action for the button.
    /// </summary>
    /// <param name="a">A.</param>
    public void SetAction(System.Action<int> a)
    {
        action1 = a;
    }

    /// <summary>
    /// Sets the action for the button.
    /// </summary>
    /// <param name="a">A.</param>
    public void SetAction(System.Action<string> a)
    {
        action2 = a;
    }

    /// <summary>
    /// Sets the action for the button.
    /// </summary>
    /// <param name="a">A.</param>
    public void SetAction(System.Action<GameObject> a)
    {
        action3 = a;
    }

    /// <summary>
    /// Grows the scale factor from 1 toward targetScale at targetScale*4 per second. With
    /// targetScale 1.2 it grows by 4.8 per second, so 0.2 takes about 0.04 s. With targetScale at
    /// or below 1 the loop never runs and the scale stays unchanged.
    /// </summary>
    IEnumerator MouseDown()
    {
        timer = 1;

        while (timer < targetScale)
        {
            trans.localScale = initialScale * timer;
            timer += UnityEngine.Time.deltaTime * (targetScale * 4);
            yield return 0;
        }
    }

    /// <summary>
    /// Shrinks from the factor reached while pressed back down to 1. The final assignment snaps to
    /// initialScale so a last step below 1 is not left behind.
    /// </summary>
    IEnumerator MouseUp()
    {
        while (timer > 1)
        {
            trans.localScale = initialScale * timer;
            timer -= UnityEngine.Time.deltaTime * targetScale * 4;
            yield return 0;
        }
        trans.localScale = initialScale;
    }
    #endregion

    #region implements
    public enum TriggerOn
    {
        Down,
        Click
    }
    #endregion
}
