using UnityEngine;

/// <summary>
/// Wraps a delegate as a turn action; a null delegate gives Abort.
/// </summary>
public class CodeAction : TurnAction {
    
    /// <summary>
    /// Describes code to run as part of this action. The returned value
    /// becomes the result of the action.
    /// </summary>
    /// <returns>The result of the action.</returns>
    public delegate ActionResult CodeActionDelegate();

    /// <summary>
    /// Create CodeAction repesenting code to run, with an optional priority 
    /// denoting when the code shopuld run within a turn, among all actions
    /// being executed in this turn.
    /// Default priority value is 0.
    /// </summary> 
    public CodeAction(CodeActionDelegate codeToRun, int priority = 0) : base()
    {
        code = codeToRun;
        Priority = priority;
    }

    public override void Perform()
    {
        if (code == null)
            Result = ActionResult.Abort;
        else
            Result = code();
    }

    private CodeActionDelegate code;
}
