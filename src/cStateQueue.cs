/*
 * Runs several character states at once instead of a single current one. AddStateActor registers a
 * state and binds it to the actor on this object. PushState starts the state and adds it to the
 * queue, and states flagged as actions also join an action list that BeginAction, ActivateAction
 * and the hit queries work on. Each frame Update counts down timed states, ends and drops those
 * that expire, and updates the rest; ReleaseState ends a state early.
 */
using System;
using System.Collections.Generic;

using GameConsole;

using UnityEngine;

public class cStateQueue : cStateMachine {
    // 선입선출 FiFo, 처리중인 파이프 라인

    private List<cStateChar> QueueList = new List<cStateChar>();
    private List<cStateChar> ActionList = new List<cStateChar>();
    public cStateQueue()
    {
    }

    public T AddStateActor<T>(bool bActionState = false) where T : cStateChar, new()
    {
        T NewState = AddState<T>();
        NewState.Owner = gameObject.GetComponent<cActorBase>();
        NewState.bActionState = bActionState;
        return NewState;
    }

    public void PushState(string StateName, float EndedTime = 0f)
    {
        cStateChar StateChar = GetState<cStateChar>(StateName);
        if (StateChar != null)
        {
            StateChar.SetEnd(EndedTime);
            // A push always calls BeginState and appends, so pushing a state that is already
            // queued starts it again and lists it twice.
            StateChar.BeginState();
            QueueList.Add(StateChar);
            if(StateChar.bActionState)
            {
                ActionList.Add(StateChar);
            }
        }
        else
        {
            CLog.Log(string.Format("State NotFound : {0}", StateName));
        }
    }

    public void ReleaseState(string StateName)
    {
        cStateChar StateChar = GetState<cStateChar>(StateName);
        if (StateChar != null)
        {
            if (QueueList.Contains(StateChar))
            {
                StateChar.EndState();
                // List.Remove drops only the first entry, so a state pushed twice needs two
                // releases.
                QueueList.Remove(StateChar);
            }
            if(ActionList.Contains(StateChar))
            {
                ActionList.Remove(StateChar);
            }
        }
    }

    public bool InState(string StateName)
    {
        cStateChar StateChar = GetState<cStateChar>(StateName);
        if (StateChar != null)
        {
            return QueueList.Contains(StateChar);
        }
        return false;
    }

    protected override void Update()
    {
        for (int i = 0; i < QueueList.Count; ++i)
        {
            cStateChar StateChar = QueueList[i];
            // A state pushed with EndedTime 0 stays until ReleaseState or ClearState removes it.
            // One pushed with 0.5 at 60 frames per second ends after about 30 frames.
            if(StateChar.EndedTime > 0f)
            {
                StateChar.EndedTime -= Time.deltaTime;
                if(StateChar.EndedTime <= 0f)
                {
                    StateChar.EndedTime = 0f;
                    StateChar.EndState();
                    QueueList.Remove(StateChar);
                    ActionList.Remove(StateChar);
                    // Stepping back keeps the loop on the element that moved into the removed
                    // slot; the expired state gets no Update this frame.
                    --i;
                    continue;
                }
            }
            StateChar.Update(Time.deltaTime);
        }
    }

    public void BeginAction()
    {
        for(int i = 0; i < ActionList.Count; ++i)
        {
            ActionList[i].BeginAction();
        }
    }

    public void ActivateAction(bool bActivate)
    {
        for (int i = 0; i < ActionList.Count; ++i)
        {
            ActionList[i].CharAction(bActivate);
        }
    }

    public eDoHitType DoHit()
    {
        // Only the earliest queued action state decides the hit result.
        return ActionList.Count > 0 ? ActionList[0].DoHit() : eDoHitType.None;
    }

    public eDoHitType DoHitProj()
    {
        return ActionList.Count > 0? ActionList[0].DoHitProj() : eDoHitType.None;
    }

    public override void ClearState()
    {
        base.ClearState();
        // The registry is cleared first, but the queued states still receive EndState before both
        // lists are emptied.
        for (int i = 0; i < QueueList.Count; ++i)
        {
            cStateChar StateChar = QueueList[i];
            CLog.Log("ClearState " + StateChar.StateName);
            StateChar.EndState();
        }
        QueueList.Clear();
        ActionList.Clear();
    }
}
