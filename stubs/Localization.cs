// A plain stand-in for Unity's Localization package: a LocalizedString carries the text of its
// string-table entry; the other namespaces hold only what Player's using lines need.
namespace UnityEngine.Localization
{
    public class LocalizedString
    {
        readonly string entry;

        public LocalizedString(string entry)
        {
            this.entry = entry;
        }

        public string GetLocalizedString() => this.entry;
    }
}

namespace UnityEngine.Localization.Settings
{
    public static class LocalizationSettings { }
}

namespace UnityEngine.Localization.SmartFormat.PersistentVariables
{
    public interface IVariable { }
}
