/*
 * Holds the localized name, details and reference of one language as an editor-created asset;
 * races list these assets.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Localization;

[CreateAssetMenu(fileName = "newLanguage", menuName = "TinyDungeonSO/D+D/5E/Language", order = 4)]
public class LanguageScriptableObject : ScriptableObject
{
    /// <summary>
    /// referencePage is a list, so one reference can point to several pages.
    /// </summary>
    public LocalizedString languageName;

    public LocalizedString languageDetails;

    public LocalizedString reference;

    public List<int> referencePage;
}
