/*
 * Chooses the game language when the component starts. It uses the value saved in PlayerPrefs if
 * there is one. Otherwise it picks Korean on Windows editor and player builds, and on other
 * platforms it maps the device system language. SetLanguage saves a changed choice and can ask the
 * UI to re-localize.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GameGlobalGeneral
{
    public class GameLanguage : MonoBehaviour
    {
        const string LanguageKey = "GameLanguage";

        /// <summary>
        /// The field starts as English, so any choice of English at startup matches the equality
        /// check in SetLanguage.
        /// </summary>
        eGameLanguage selectLanguage = eGameLanguage.English;
        [SerializeField]
        List<eGameLanguage> DefaultSettingLanguage = new List<eGameLanguage> { eGameLanguage.Korea, eGameLanguage.English };

        public eGameLanguage ID { get { return selectLanguage; } }

        void Start()
        {
            InitializeGameLanguage();
        }

        void InitializeGameLanguage()
        {
            if (PlayerPrefs.HasKey(LanguageKey) == false)
            {
                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    // 에디터에서 언어연동이 안됨
                    selectLanguage = eGameLanguage.Korea;
                }
                else
                {
                    switch (Application.systemLanguage)
                    {
                        case SystemLanguage.Korean: selectLanguage = eGameLanguage.Korea; break;
                        // The second assignment overwrites the first, so Japanese and Chinese
                        // systems end up as English, as does the default case.
                        case SystemLanguage.Japanese: selectLanguage = eGameLanguage.Japan; selectLanguage = eGameLanguage.English; break;
                        case SystemLanguage.Chinese: selectLanguage = eGameLanguage.China; selectLanguage = eGameLanguage.English; break;

                        default: selectLanguage = eGameLanguage.English; break;
                    }
                }
            }
            else
            {
                // The stored int is cast straight to the enum with no range check.
                selectLanguage = (eGameLanguage)PlayerPrefs.GetInt(LanguageKey);
            }
            // selectLanguage already holds the chosen value, so this call hits the equality check
            // and returns at once; nothing is written to PlayerPrefs here.
            SetLanguage(selectLanguage);
            GameConsole.CLog.Log("Start GameLanguage : " + selectLanguage.ToString());
        }

        public void SetLanguage(eGameLanguage eID, bool bLocalizingUI = false)
        {
            if (selectLanguage == eID)
                return;

            // When the current value is MAX, the new language is adopted without saving or
            // re-localizing.
            if(selectLanguage == eGameLanguage.MAX)
            {
                selectLanguage = eID;
                return;
            }

            selectLanguage = eID;
            PlayerPrefs.SetInt(LanguageKey, (int)eID);

            if (bLocalizingUI)
            {
                UiManager.Instance.LocalizingUI();
            }
        }

        /// <summary>
        /// MAX is never a default; any other language is a default only if it appears in the
        /// inspector list.
        /// </summary>
        public bool ContainDefault(eGameLanguage eID)
        {
            if (eID == eGameLanguage.MAX)
                return false;

            return DefaultSettingLanguage.Contains(eID);
        }

    }
}
