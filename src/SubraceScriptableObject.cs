/*
 * Holds a subrace as an editor asset that points to its parent race and adds its own texts,
 * ability increases and racial traits.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Localization;

[CreateAssetMenu(fileName = "newSubrace", menuName = "TinyDungeonSO/D+D/5E/Subrace", order = 2)]
public class SubraceScriptableObject : ScriptableObject
{
    public RaceScriptableObject parentRace;
    public LocalizedString raceName;

    public LocalizedString raceDetails;

    /// <summary>
    /// Starts with six entries, like the race's array.
    /// </summary>
    public int[] abilityScoreIncrease = new int[6];
    public LocalizedString abilityScoreIncreaseDetails;

    public List<RacialTraitScriptableObject> racialTraits;

    public LocalizedString reference;
    public List<int> referencePage;
}
