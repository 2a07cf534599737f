/*
 * Drives a controller-mapping scene hosted by a small wizard character. Start collects the sixteen
 * assigned button objects into a list in a fixed order and then disables the component until Begin
 * is called. Begin resets the recorded key codes and axis names, turns off this object's collider,
 * points the hero at the wizard and starts the wizard's conversation. It also detaches the camera
 * container by disabling it, records the container's position and starts a 1.15-second zoom-in.
 * Finish re-enables the collider and calls ZoomOut, which starts a 1.15-second zoom-out and
 * re-enables the camera container.
 */
using System.Collections.Generic;
using UnityEngine;

public class ControllerSetup : MonoBehaviour
{
    public void Start()
    {
        // The list order here (d-pad, select, start, face buttons, then shoulder and stick
        // buttons) is the order currentIndex steps through.
        this.buttons.Add(this.up);
        this.buttons.Add(this.down);
        this.buttons.Add(this.left);
        this.buttons.Add(this.right);
        this.buttons.Add(this.select);
        this.buttons.Add(this.start);
        this.buttons.Add(this.triangle);
        this.buttons.Add(this.circle);
        this.buttons.Add(this.cross);
        this.buttons.Add(this.square);
        this.buttons.Add(this.l1);
        this.buttons.Add(this.l2);
        this.buttons.Add(this.l3);
        this.buttons.Add(this.r1);
        this.buttons.Add(this.r2);
        this.buttons.Add(this.r3);
        base.GetComponent<ControllerSetup>().enabled = false;
    }

    public void Begin(Hero newHero)
    {
        // Cleared first so each run records a fresh mapping rather than adding to the previous
        // one.
        this.keyCodes.Clear();
        this.axisNames.Clear();
        // The collider stays off for the whole setup and is only turned back on by Finish.
        base.GetComponent<BoxCollider2D>().enabled = false;
        this.currentIndex = 0;
        ControllerSetup component = base.GetComponent<ControllerSetup>();
        this.lilWizard.PrepForControllerSetup(component);
        this.hero = newHero;
        this.hero.GetComponent<ObjectIsFlipping>().FlipTowardsX(this.lilWizard.transform.position.x);
        // The conversation is taken from the wizard found through this component, and is enabled
        // so its input handling starts.
        this.hero.currentConversation = component.lilWizard.conversation;
        this.hero.currentConversation.enabled = true;
        this.zoomingCamera = true;
        this.zoomingIn = true;
        this.zoomSsh = SmoothStepHelper.CreateWithDuration(1.15f);
        this.hero.ui.cameraContainer.enabled = false;
        // Captured while the container is disabled, so the zoom can later be measured against
        // where the camera was before setup began.
        this.cameraContainerOrigPosition = this.hero.ui.cameraContainer.transform.position;
        component.enabled = true;
    }

    public void ZoomOut()
    {
        this.zoomingCamera = true;
        this.zoomingIn = false;
        this.zoomSsh = SmoothStepHelper.CreateWithDuration(1.15f);
        this.hero.ui.cameraContainer.enabled = true;
    }

    public void Finish()
    {
        // The collider is restored before the zoom-out starts.
        base.GetComponent<BoxCollider2D>().enabled = true;
        this.ZoomOut();
    }

    public void Update()
    {
    }

    public List<ControllerSetupButton> buttons = new List<ControllerSetupButton>();

    public List<KeyCode> keyCodes = new List<KeyCode>();

    public List<string> axisNames = new List<string>();

    public ControllerSetupButton up;

    public ControllerSetupButton down;

    public ControllerSetupButton left;

    public ControllerSetupButton right;

    public ControllerSetupButton select;

    public ControllerSetupButton start;

    public ControllerSetupButton triangle;

    public ControllerSetupButton circle;

    public ControllerSetupButton cross;

    public ControllerSetupButton square;

    public ControllerSetupButton l1;

    public ControllerSetupButton l2;

    public ControllerSetupButton l3;

    public ControllerSetupButton r1;

    public ControllerSetupButton r2;

    public ControllerSetupButton r3;

    /// <summary>
    /// Index into buttons of the button currently being mapped; Begin resets it to 0.
    /// </summary>
    public int currentIndex;

    public LilWizard lilWizard;

    public bool zoomingCamera;

    public bool zoomingIn;

    public SmoothStepHelper zoomSsh;

    public Vector3 cameraContainerOrigPosition;

    public Hero hero;

    public GameObject roomCenterPoint;

    public bool isXboxGamepad;
}
