/*
 * Picks the language-specific subclasses of Labels and Messages for the selected language, caches
 * them, and can flatten their string properties into one key-value dictionary. Setting
 * SelectedLanguage drops both cached objects and empties the dictionary, so the next Labels or
 * Messages access reflects again, and LoadResources must be run again to refill the lookups that
 * GetValue uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace KiltaMobiili.Language
{
    public class LanguageManager
    {
        private static Labels _labels;
        private static Messages _messages;
        private static Dictionary<string, string> _resources;
        private static Kieli selectedLanguage;

        public static Kieli SelectedLanguage
        {
            get => selectedLanguage;
            // SelectedLanguage must be set before GetValue or LoadResources, because only this
            // setter creates the dictionary.
            set
            {
                selectedLanguage = value;
                _labels = null;
                _messages = null;
                _resources = new Dictionary<string, string>();
            }
        }

        public static Labels Labels => _labels ?? (_labels = GetLanguageResource<Labels>());
        public static Messages Messages => _messages ?? (_messages = GetLanguageResource<Messages>());

        public static T GetLanguageResource<T>()
        {
            return GetLanguageResource<T>(typeof(App));
        }

        public static T GetLanguageResource<T>(Type typeFromAssembly)
        {
            // SingleOrDefault throws if two types in the assembly match the same culture.
            var info = typeFromAssembly.GetTypeInfo().Assembly.DefinedTypes.SingleOrDefault(
                x => x.IsSubclassOf(typeof(T)) &&
                x.GetCustomAttributes<LanguageResourceAttribute>().Any(
                    a => a.CultureEquals(selectedLanguage.Value)
                )
            );

            // With no match, T itself is created, which only works when T is not abstract.
            if (info == default(TypeInfo))
            {
                return Activator.CreateInstance<T>();
            }

            return (T)Activator.CreateInstance(info.AsType());
        }

        public static string GetValue( string key )
        {
            if (_resources.ContainsKey(key))
            {
                return _resources[key];
            }

            return null;
        }

        public static void LoadResources()
        {
            AddResourcesToDictionary(Labels);
            AddResourcesToDictionary(Messages);
        }

        public static void AddResourcesToDictionary<T>( T resourceObject )
        {
            var stringType = typeof(string);
            var type = typeof(T);

            foreach (var property in type.GetTypeInfo().DeclaredProperties.Where(x => x.PropertyType == stringType))
            {
                // Keys use the static type's name, so a LabelsSE value is stored as, for example,
                // Labels.Aika.
                string key = $"{type.Name}.{property.Name}";

                if (_resources.ContainsKey(key))
                {
                    _resources[key] = property.GetValue(resourceObject).ToString();
                }
                else
                {
                    _resources.Add(key, property.GetValue(resourceObject).ToString());
                }
            }
        }
    }
}
