/*
 * Defines commands that run through Excute and report completion through FinishEvent.
 * SingleCommand adds a busy flag and registers itself with CommandPool when constructed, so it can
 * be pulled again after Finish.
 */
using UnityEngine;
public abstract class Command : NormalNotifier
{
    public StandardDelegate FinishEvent;

    public abstract void Excute();
    public virtual void Finish()
    {
        if (FinishEvent != null)
        {
            FinishEvent();
        }
    }

    public delegate void StandardDelegate();
}


public class SingleCommand : Command
{
    protected bool m_isUsing = false;

    protected SingleCommand(CommandPool.ComandType comandType)
    {
        CommandPool.Instance.PushCommand(comandType, this);
    }

    public bool IsUsing
    {
        get
        {
            return m_isUsing;
        }
    }
    public override void Excute()
    {
        m_isUsing = true;
    }
    /// <summary>
    /// Overrides Command.Finish, so a call through a Command reference also frees the command.
    /// </summary>
    public override void Finish()
    {
        // Cleared before FinishEvent runs, so a handler can pull this same command from
        // CommandPool again.
        m_isUsing = false;
        base.Finish();
    }

    public override void BindEvents()
    {
 
    }
}
