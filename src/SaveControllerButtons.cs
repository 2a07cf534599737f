/*
 * A conversation ending that holds a ControllerSetup reference; its DoEnding override takes no
 * action.
 */
using System;

[Serializable]
public class SaveControllerButtons : ConversationEnding
{
    public override void DoEnding()
    {
    }

    public ControllerSetup controllerSetup;
}
