/*
 * A named-state machine. States are registered by type, looked up by name and switched so that
 * exactly one is current, with EndState on the old state running before BeginState on the new one.
 * cStateChar adds an owning actor, a timed end and action hooks for character states, and
 * cStateLevel shows a list of UI screens while the state is current. The machine is a scene
 * component whose Update forwards the frame time to the current state.
 */
using System;
using System.Collections.Generic;

using GameConsole;

using UnityEngine;

public abstract class cStateBase {
    public cStateMachine StateMachine;
    /// <summary>
    /// Names of states that this state refuses to hand over to; ChangeState checks this list before
    /// leaving.
    /// </summary>
    public List<string> BlockState = new List<string>();
    public string StateName = string.Empty;
    public cStateBase()
    {
    }
    public virtual void InitState()
    {
        CLog.Log("InitState : " + StateName);
    }
    public virtual void BeginState()
    {
        CLog.Log("BeginState : " + StateName);
    }
    public virtual void EndState()
    {
        CLog.Log("EndState : " + StateName);
    }
    public virtual void Update(float DeltaTime)
    {
    }
    // extention
    public void SetState(string NewState, float DelayTime = 0f)
    {
        // Lets a state move its own machine on, optionally after a delay.
        StateMachine.SetState(NewState, DelayTime);
    }
}

// 상태값에 변화를 가지는 State의 부모 클래스
public abstract class cStateChar : cStateBase
{
    /// <summary>
    /// Set by cStateQueue.AddStateActor from the actor component on the same object.
    /// </summary>
    public cActorBase Owner;
    /// <summary>
    /// Remaining lifetime in seconds, counted down by cStateQueue; 0 means the state has no timed
    /// end.
    /// </summary>
    public float EndedTime;
    public bool bActionState {get;set;}
    protected bool bCharActionActivate;
    public cStateChar()
    {
        bActionState = false;
    }
    public override void BeginState()
    {
        base.BeginState();
    }
    public override void EndState()
    {
        base.EndState();
        // The action flag is dropped on every exit, so a later BeginState starts inactive.
        bCharActionActivate = false;
    }
    public virtual void BeginAction()
    {
    }
    public virtual void CharAction(bool bActivate)
    {
        bCharActionActivate = bActivate;
    }
    public virtual eDoHitType DoHit()
    {
        return eDoHitType.None;
    }
    public virtual eDoHitType DoHitProj()
    {
        return eDoHitType.None;
    }
    public override void Update(float DeltaTime)
    {
        base.Update(DeltaTime);
    }
    public T GetOwner<T>() where T : cActorBase
    {
        return Owner as T;
    }
    public void SetEnd(float Time)
    {
        EndedTime = Time;
    }
}

// 상태값에 변화를 가지는 State의 부모 클래스
public abstract class cStateLevel : cStateBase
{
    protected List<eUiID> Beginui = new List<eUiID>();
    protected List<int> BeginSfx = new List<int>();

    public cStateLevel()
    {
    }
    public override void BeginState()
    {
        for (int i = 0; i < Beginui.Count; ++i)
        {
            // Every screen listed in Beginui is shown on entry and hidden again in EndState.
            UiManager.Instance.Show(Beginui[i]);
        }

        for (int i = 0; i < BeginSfx.Count; ++i)
        {
            
        }
    }

    public override void EndState()
    {
        for (int i = 0; i < Beginui.Count; ++i)
        {
            UiManager.Instance.Hide(Beginui[i]);
        }
    }

    public override void Update(float DeltaTime)
    {
    }
}

public class cStateMachine : MonoBase {
    public struct FStateContext {
        public string PrevState;
        public string NextState;
    }

    protected cStateBase PrevState;
    protected cStateBase CurState;
    protected Dictionary<string, cStateBase> StateDic = new Dictionary<string, cStateBase>();
    protected string ChangeName = string.Empty;
    public cStateMachine() {
    }
    public T AddState<T>() where T : cStateBase, new() {
        T NewState = new T();
        NewState.StateMachine = this;

        string ClassName = NewState.ToString();
        // The key is the type name from ToString with its first character dropped, so cBStart is
        // stored as "BStart".
        ClassName = ClassName.Substring(1, ClassName.Length - 1);

        NewState.StateName = ClassName;
        if (StateDic.ContainsKey(ClassName) == false)
        {
            StateDic.Add(ClassName, NewState);
        }
        else
        {
            // Adding the same type again replaces the stored instance under the same key.
            StateDic[ClassName] = NewState;
        }
        return NewState;
    }
    // State change member function 
    public void SetState(string StateName, float DelayTime = 0f) {
        // The target name is stored at once even for a delayed change, so a newer SetState before
        // the delay ends redirects it.
        ChangeName = StateName;
        if(DelayTime > 0f)
        {
            // Cancelling first keeps only the latest delayed change pending.
            CancelInvoke("ChangeState");
            Invoke("ChangeState", DelayTime);
        }
        else
        {
            ChangeState();
        }
    }

    public cStateBase GetState(string StateName)
    {
        if(StateDic.ContainsKey(StateName))
        {
            return StateDic[StateName];
        }
        CLog.Log("Not Found State : GetState(Name) : " + StateName);
        return null;
    }

    public T GetState<T>(string StateName) where T : cStateBase
    {
        return GetState(StateName) as T;
    }

    public T GetCurState<T>() where T : cStateBase
    {
        return CurState as T;
    }

    public void ChangeState()
    {
        if (CurState != null)
        {
            // Switching to the current state, or to a name in its BlockState list, does nothing.
            if(CurState.StateName.CompareTo(ChangeName) == 0)
            {
                CLog.Log("CurState Same... " + ChangeName);
                return;
            }

            if (CurState.BlockState.Contains(ChangeName))
            {
                CLog.Log("BlockState : " + ChangeName);
                return;
            }
        }

        // A name that is not registered leaves the current state as it is.
        cStateBase NewState = GetState(ChangeName);
        if (NewState == null)
        {
            return;
        }

        // PrevState records the state being left, and is set before EndState runs.
        PrevState = CurState;
        if (CurState != null)
        {
            CurState.EndState();
        }

        CurState = NewState;
        CurState.BeginState();
    }

    protected virtual void Update()
    {
        if (CurState != null)
        {
            CurState.Update(Time.deltaTime);
        }
    }

    public virtual void ClearState()
    {
        // Only the registry and PrevState are reset; the current state is left in place.
        StateDic.Clear();
        PrevState = null;
    }
}
