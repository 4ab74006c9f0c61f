/*
 * Holds one racial trait's localized name, description and reference as an editor asset, shared by
 * races and subraces.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Localization;

[CreateAssetMenu(fileName = "newRacialTrait", menuName = "TinyDungeonSO/D+D/5E/Racial Trait", order = 3)]
public class RacialTraitScriptableObject : ScriptableObject
{
    public LocalizedString racialTraitName;

    public LocalizedString racialTraitDescription;

    public LocalizedString reference;
    public List<int> referencePage;
}
