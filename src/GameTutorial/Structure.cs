/*
 * Defines tutorial steps, each built from one XML element whose attributes supply its settings,
 * with a Begin, Update and End lifecycle. Begin sets up UI, camera or scene state, Update returns
 * false once the step's own work is done, and End undoes what Begin changed. Most steps act
 * through the UiTeach screen fetched from UiManager. TutoButton routes clicks on its cloned button
 * to TutorialManager, and TutoCamera saves and restores the camera's look-up flag around its move.
 */
using GameConsole;
using GameHelper;
using System.Xml;
using UnityEngine;

namespace GameTutorial
{
    /// <summary>
    /// Base step: Begin and End do nothing and Update returns true, so a subclass that overrides
    /// none of them reports itself as still running.
    /// </summary>
    public abstract class TutoBaseComponent
    {
        /// <summary>
        /// Records the XML element's tag name at construction.
        /// </summary>
        private string ElementName = string.Empty;

        public TutoBaseComponent(XmlElement element)
        {
            ElementName = element.Name;
        }

        public virtual void Begin()
        {
        }

        public virtual bool Update()
        {
            return true;
        }

        public virtual void End()
        {
        }
    }

    public class TutoTitle : TutoBaseComponent
    {
        private int StringIndex;

        public TutoTitle(XmlElement element)
            : base(element)
        {
            // A missing or non-numeric Id falls back to the default 0 passed to
            // Convert.StringToInt.
            StringIndex = Convert.StringToInt(element.GetAttribute("Id"), 0);
        }

        public override void Begin()
        {
            var uiTeach = UiManager.Instance.GetUI<UiTeach>(eUiID.Teach);
            uiTeach.SetTitle(StringIndex);
        }

        /// <summary>
        /// Returns false on its first check, since the title is set in Begin.
        /// </summary>
        public override bool Update() { return false; }
    }

    public class TutoTalk : TutoBaseComponent
    {
        private int     StringIndex;
        private float   ReadDelay = UiTeach.DEFAULT_READ_DELAY;

        public TutoTalk(XmlElement element)
            : base(element)
        {
            StringIndex = Convert.StringToInt(element.GetAttribute("Id"), 0);
            // A missing Read attribute yields 0.0f, replacing the initializer's
            // DEFAULT_READ_DELAY.
            ReadDelay   = Convert.StringToFloat(element.GetAttribute("Read"), 0.0f);
        }

        public override void Begin()
        {
            var uiTeach = UiManager.Instance.GetUI<UiTeach>(eUiID.Teach);
            uiTeach.SetTalk(StringIndex, ReadDelay);
            uiTeach.TalkTouchVisible(true);
        }

        /// <summary>
        /// Hides the touch prompt that Begin showed.
        /// </summary>
        public override void End()
        {
            var uiTeach = UiManager.Instance.GetUI<UiTeach>(eUiID.Teach);
            uiTeach.TalkTouchVisible(false);
        }
    }

    public class TutoButton : TutoBaseComponent
    {
        private UIButton BtnClone    = null;
        private string BaseUI       = string.Empty;
        private string ButtonName   = string.Empty;

        public TutoButton(XmlElement element)
            : base(element)
        {
            BaseUI      = element.GetAttribute("Ui");
            ButtonName  = element.GetAttribute("Name");
        }

        public override void Begin()
        {
            var uiTeach = UiManager.Instance.GetUI<UiTeach>(eUiID.Teach);
            // Begin shows the button block and sets the default blind alpha, and End reverses
            // both.
            uiTeach.ButtonBlockVisible(true);
            uiTeach.SetDefaultBlindAlpha();

            var UI = UiManager.Instance.GetUIByString(BaseUI);
            if (UI != null)
            {
                // The source UI is shown if hidden so the button can be found and copied.
                if (!UI.IsShow)
                    UI.Show();

                var Button = UI.FindOnce<UIButton>(ButtonName);
                if (Button)
                {
                    uiTeach.HighlightActivate(Button.transform, eDirection.Top);
                    
                    // The clone is parented under the teach panel's root and placed at the
                    // original's world position. Its click calls OnClickedButtonCallback on
                    // TutorialManager.Instance by name through an EventDelegate.
                    BtnClone = MonoBase.CopyTransform(Button.transform, uiTeach.RootPanel.transform).GetComponent<UIButton>();
                    BtnClone.transform.position = Button.transform.position;
                    BtnClone.onClick.Add(new EventDelegate(TutorialManager.Instance, "OnClickedButtonCallback"));
                }
                else
                    CLog.LogError("Not Found Button" + ButtonName);
            }
            else
                CLog.LogError("Not Found UI");
        }

        public override void End()
        {
            var uiTeach = UiManager.Instance.GetUI<UiTeach>(eUiID.Teach);
            uiTeach.ButtonBlockVisible(false);
            uiTeach.SetBlindAlpha(0.0f);

            var UI = UiManager.Instance.GetUIByString(BaseUI);
            // End hides the source UI whether or not it was visible before the step.
            if (UI)
                UI.Hide();

            // Destroys the clone made in Begin and clears the reference. If Begin found no button,
            // BtnClone is null and this is skipped.
            if (BtnClone && BtnClone.gameObject)
            {
                GameObject.Destroy(BtnClone.gameObject);
                BtnClone = null;
            }
        }
    }

    public class TutoActive : TutoBaseComponent
    {
        private string BaseUI       = string.Empty;
        private string TargetName   = string.Empty;
        private bool bSet = true;

        public TutoActive(XmlElement element)
            : base(element)
        {
            BaseUI      = element.GetAttribute("Ui");
            TargetName  = element.GetAttribute("Name");
            // Set is parsed as a boolean and replaces the field's default of true.
            bSet        = Convert.StringToBoolean(element.GetAttribute("Set"));
        }

        public override void Begin()
        {
            var UI = UiManager.Instance.GetUIByString(BaseUI);
            // If the UI is not found, the step changes nothing and logs nothing.
            if (UI != null)
            {
                // Passing true includes inactive children, so a hidden object can be found and
                // switched on. Only the first transform with a matching name changes.
                foreach (var Trans in UI.gameObject.GetComponentsInChildren<Transform>(true))
                {
                    if (Trans.name == TargetName)
                    {
                        Trans.gameObject.SetActive(bSet);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Completes on its first update, since the change is made in Begin.
        /// </summary>
        public override bool Update()
        {
            return false;
        }
    }

    public class TutoDelay : TutoBaseComponent
    {
        /// <summary>
        /// Both hold seconds read from the Second attribute and counted down by Time.deltaTime.
        /// </summary>
        private float DelayFrame    = 0.0f;
        private float CurFrame      = 0.0f;

        public TutoDelay(XmlElement element)
            : base(element)
        {
            DelayFrame  = Convert.StringToFloat(element.GetAttribute("Second"), 0.0f);
            CurFrame    = DelayFrame;
        }

        /// <summary>
        /// Counts down and returns false once time runs out. For example, Second 1.0 with 0.4 per
        /// frame gives 0.6 true, 0.2 true, then -0.2 clamped to 0 and false. A missing or zero
        /// Second returns false at once.
        /// </summary>
        public override bool Update()
        {
            if (CurFrame > 0.0f)
            {
                CurFrame -= Time.deltaTime;
                if (CurFrame < 0.0f)
                {
                    CurFrame = 0.0f;
                    return false;
                }
            }

            return CurFrame > 0.0f;
        }
    }

    public class TutoCamera : TutoBaseComponent
    {
        private uint CameraID   = 0;
        private Vector3 Pos     = Vector3.right;
        private float Speed     = 1.0f;

        /// <summary>
        /// Holds the camera's IsLookUp value from Begin so End can put it back.
        /// </summary>
        private bool bSaveCameraLookUp = false;

        public TutoCamera(XmlElement element)
            : base(element)
        {
            CameraID = Convert.StringToUInt(element.GetAttribute("Id"), 0);
            Pos = Convert.StringToVec3(element.GetAttribute("Pos"));
            Speed = Convert.StringToFloat(element.GetAttribute("Speed"), 1.0f);
        }

        public override void Begin()
        {
            var CameraComp = Camera.main.GetComponent<CameraComponent>();
            bSaveCameraLookUp = CameraComp.IsLookUp;
            // Look-up stays off for the whole step until End restores the saved value.
            CameraComp.IsLookUp = false;
        }

        public override bool Update()
        {
            var Cam = Camera.main;
            if (Cam)
            {
                var Origin = Cam.transform.position;
                // Each frame covers the fraction deltaTime × Speed of the remaining distance to
                // Pos, so the approach slows near the end. For example, 10 units away with
                // deltaTime 0.02 and Speed 5 moves 1 unit.
                Cam.transform.position = Vector3.Lerp(Origin, Pos, Time.deltaTime * Speed);
                // The 0.25 check uses the position from before this frame's move, and once within
                // it the step returns false. Without a main camera the step keeps returning true.
                if (Vector3.Distance(Origin, Pos) <= 0.25f)
                    return false;
            }

            return true;
        }

        public override void End()
        {
            var CameraComp = Camera.main.GetComponent<CameraComponent>();
            CameraComp.IsLookUp = bSaveCameraLookUp;
        }
    }
}
