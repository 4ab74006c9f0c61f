/*
 * Holds the localized name, feature text and hit-point descriptions of a D&D 5E class as an
 * editor-created asset, with the hit dice kept as a plain integer.
 */
using UnityEngine;
using UnityEngine.Localization;

[CreateAssetMenu(fileName = "newClass", menuName = "TinyDungeonSO/D+D/5E/Class", order = 5)]
public class ClassScriptableObject : ScriptableObject
{
    public LocalizedString className;

    public LocalizedString classFeaturesDescription;

    public int hitDice;

    public LocalizedString hitDiceDescription;

    public LocalizedString hitPointsAtFirstLevelDescription;

    public LocalizedString hitPointsAtHigherLevels;

}
