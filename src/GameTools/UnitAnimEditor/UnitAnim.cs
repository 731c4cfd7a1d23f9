/*
 * Frame animation data of one unit (hero or enemy) and the player that shows it. A UnitAnim sits on
 * a child of the AnimAssets object and lists the unit's skins: for each skin (a costume index; 0 for
 * units without costumes) the sprite name prefix its frames use. Frames are the sprites
 * "<SpritePath><prefix>_<animation><n>", n from 0 to FrameCount of that animation. CAnimationInfo
 * is one skin made ready to play, and CAnimationController steps its frames on the owner's
 * SpriteRenderer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameTools.UnitAnimEditor
{
    public class UnitAnim : MonoBehaviour
    {
        // Actor index of the unit (hero style 0-3 or the enemy table index).
        public int ActorIndex;

        // Skin index (costume table index) and the sprite prefix of each skin, in the same order.
        public int[] Skins = new int[0];
        public string[] SkinSprites = new string[0];

        // Frames per eUnitAnimation (Idle, Attack, Run, Jump, Slide).
        public int[] FrameCount = new int[] { 1, 1, 1, 1, 1 };
        public float AnimFPS = 10f;
        public eDirection Dir = eDirection.Right;
        public string SpritePath = "Sprite/Unit/";

        private Dictionary<int, CAnimationInfo> InfoCached = new Dictionary<int, CAnimationInfo>();

        // The skin's animation, or null when the unit has no such skin.
        public CAnimationInfo GetAnimationInfo(int SkinIndex)
        {
            CAnimationInfo Info;
            if (InfoCached.TryGetValue(SkinIndex, out Info))
                return Info;

            int Slot = Array.IndexOf(Skins, SkinIndex);
            if (Slot < 0 || Slot >= SkinSprites.Length)
                return null;

            Info = new CAnimationInfo();
            Info.SkinIndex = SkinIndex;
            Info.AnimFPS = AnimFPS;
            Info.Dir = Dir;
            for (int i = 0; i < (int)eUnitAnimation.MAX; ++i)
            {
                int Count = i < FrameCount.Length ? FrameCount[i] : 0;
                for (int f = 0; f < Count; ++f)
                {
                    string SpriteName = string.Format("{0}_{1}{2}", SkinSprites[Slot], ((eUnitAnimation)i).ToString(), f);
                    Info.Frames[i].Add(Resources.Load<Sprite>(SpritePath + SpriteName));
                }
            }

            InfoCached[SkinIndex] = Info;
            return Info;
        }
    }

    // One skin ready to play: its speed, facing and the frames of each eUnitAnimation.
    public class CAnimationInfo
    {
        public int SkinIndex;
        public float AnimFPS = 10f;
        public eDirection Dir = eDirection.Right;
        public List<Sprite>[] Frames;

        public CAnimationInfo()
        {
            Frames = new List<Sprite>[(int)eUnitAnimation.MAX];
            for (int i = 0; i < Frames.Length; ++i)
                Frames[i] = new List<Sprite>();
        }

        // The frames of an animation; an animation without frames shows the idle ones.
        public List<Sprite> GetFrames(eUnitAnimation ID)
        {
            List<Sprite> List = Frames[(int)ID];
            return List.Count > 0 ? List : Frames[(int)eUnitAnimation.Idle];
        }
    }

    // Plays a CAnimationInfo on its owner: the owner picks the frame number, FrameSet shows it.
    public class CAnimationController
    {
        private cUnitAnimation Owner;
        private CAnimationInfo Info;

        public eUnitAnimation AnimationID { get; private set; }

        public int FrameEnd
        {
            get { return Info != null ? Info.GetFrames(AnimationID).Count : 0; }
        }

        public CAnimationController(cUnitAnimation InOwner)
        {
            Owner = InOwner;
            AnimationID = eUnitAnimation.Idle;
        }

        public void AnimationReset(CAnimationInfo NewInfo)
        {
            Info = NewInfo;
            AnimationID = eUnitAnimation.Idle;
            FrameSet(0);
        }

        public void UpdateAnimation(eUnitAnimation ID)
        {
            AnimationID = ID;
        }

        public void FrameSet(int Frame)
        {
            if (Info == null || Owner == null)
                return;

            List<Sprite> Frames = Info.GetFrames(AnimationID);
            if (Frames.Count == 0)
                return;

            Sprite NewSprite = Frames[Frame % Frames.Count];
            if (Owner.BaseRenderer != null && Owner.BaseRenderer.sprite != NewSprite)
            {
                Owner.SetSpriteRender(NewSprite);
            }
        }
    }
}
