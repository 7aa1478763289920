// Stand-in for Volo.Abp.ObjectExtending, which NuGet does not serve here.
using System.Text.Json;

namespace Volo.Abp.Data
{
    /// <summary>
    /// Reads and writes extra properties by name.
    /// </summary>
    public static class HasExtraPropertiesExtensions
    {
        /// <summary>
        /// Whether a property of that name is set.
        /// </summary>
        public static bool HasProperty(this IHasExtraProperties source, string name)
        {
            return source.ExtraProperties.ContainsKey(name);
        }

        /// <summary>
        /// The property's value as <typeparamref name="T"/>, also where it came back from JSON;
        /// <paramref name="defaultValue"/> where it is not set.
        /// </summary>
        public static T GetProperty<T>(this IHasExtraProperties source, string name, T defaultValue = default)
        {
            if (!source.ExtraProperties.TryGetValue(name, out var value) || value == null)
            {
                return defaultValue;
            }

            return value is JsonElement element ? element.Deserialize<T>() : (T)value;
        }

        /// <summary>
        /// Sets the property's value.
        /// </summary>
        public static void SetProperty(this IHasExtraProperties source, string name, object value)
        {
            source.ExtraProperties[name] = value;
        }
    }
}
