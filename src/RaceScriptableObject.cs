/*
 * Holds one D&D 5E race as an editor-created asset: localized texts, numeric ability, age, size
 * and speed values, and references to its racial trait and language assets. Subrace assets point
 * back to it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Localization;

[CreateAssetMenu(fileName = "newRace", menuName = "TinyDungeonSO/D+D/5E/Race", order = 1)]
public class RaceScriptableObject : ScriptableObject
{
    public LocalizedString raceName;

    public LocalizedString raceTraitsText;
    public LocalizedString raceDetails;

    public int chooseYourOwnAbilityScoreIncrease;
    /// <summary>
    /// Starts with six entries, but the inspector can resize the array.
    /// </summary>
    public int[] abilityScoreIncrease = new int[6];
    public LocalizedString abilityScoreIncreaseDetails;

    public int adulthood;
    public int maxAge;
    public LocalizedString ageDetails;

    public LocalizedString alignmentDetails;

    public int size;
    public LocalizedString sizeDetails;

    public int speed;
    public LocalizedString speedDetails;
    /// <summary>
    /// New assets start with this set to true.
    /// </summary>
    public bool isSpeedReducedByWearingHeavyArmour = true;

    public List<RacialTraitScriptableObject> racialTraits;

    public List<LanguageScriptableObject> languages;
    public LocalizedString languagesDetails;

    public LocalizedString reference;
    public List<int> referencePage;
}
