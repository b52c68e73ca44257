/*
 * Switches the application's look by merging XAML resource dictionaries into
 * Application.Resources. The static constructor registers three themes. Index 0 is the system
 * default, which merges nothing; Calsavik has Dark and Light colour dictionaries; Metro has none.
 * Load stores the Application, picks a theme and colour by name, hooks the static colour event,
 * publishes itself as Instance, and raises Loaded and then ThemeChanged. Selecting a theme or
 * colour first removes every merged dictionary whose Source contains BasePath and then merges the
 * new ones. App must be set before any theme is applied, because ClearThemes and ApplyTheme read
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using GardeVex.Classes.EventArguments;

namespace GardeVex.UI.Themes
{
    public class ThemeManager
    {
        /// <summary>
        /// A pack-URI component path into the GardeVex.UI assembly. ClearThemes also uses it to
        /// recognise dictionaries this class merged.
        /// </summary>
        public const string BasePath = "/GardeVex.UI;component/Themes/";

        private static ObservableCollection<Theme> _themes;

        public const string SystemThemeName = "System default theme";

        /// <summary>
        /// Starting with an empty delegate lets the events be raised with no subscribers without a
        /// null check.
        /// </summary>
        public static event EventHandler ThemeChanged = delegate { };
        public static event EventHandler Loaded = delegate { };
        public static ThemeManager Instance { get; set; }

        private void CallThemeChanged()
        {
            ThemeChanged(this, null);
        }

        public static ObservableCollection<Theme> Themes
        {
            get { return _themes; }
            set { _themes = value; }
        }

        static ThemeManager()
        {
            _themes = new ObservableCollection<Theme>();
            var sys = new Theme { Name = SystemThemeName, Colors = new List<ThemeColor>()};
            Themes.Add(sys);
            var calsavik = new Theme { Name = "Calsavik", Folder = "clearTheme",Path = "Theme.xaml", Colors = new List<ThemeColor>(){new ThemeColor{ Name="Dark", Path = "brushes/dark.xaml" }, new ThemeColor { Name = "Light", Path = "brushes/light.xaml" } } };
            Themes.Add(calsavik);
            var metro = new Theme { Name = "Metro", Folder = "Metro", Path = "Light/Metro.Light.xaml", Colors = new List<ThemeColor>() };
            Themes.Add(metro);
        }

        public ThemeManager()
        {
            
        }

        public void Load(Application application, string themeName = "",string themeColor="")
        {
            App = application;
            // Forgetting the current theme makes the setter below clear and apply it again, even
            // when the same theme is loaded twice.
            _selectedTheme = null;

            // An unknown or empty themeName falls back to Themes[0], the system default theme.
            Theme selected = Themes.FirstOrDefault(p => p.Name == themeName);
            if (selected != null)
            {
                SelectedTheme = selected;
            }
            else
            {
                SelectedTheme = Themes[0];
            }

            // Must come before the colour is assigned below: that assignment raises the event, and
            // this handler then clears the dictionaries and reapplies them with the chosen colour.
            Theme.SelectedColorChanged += SelectedColorChanged;

            // The system default theme has an empty Colors list, so this gives null and no colour
            // is set.
            ThemeColor clr = SelectedTheme.Colors.FirstOrDefault(p => p.Name == themeColor);
            if (clr != null)
            {
                SelectedTheme.SelectedColor = clr;
            }

            Instance = this;
            Loaded(this, null);
            CallThemeChanged();
        }

        private void SelectedColorChanged(object sender, EventArgs eventArgs)
        {
            // The sender is not checked, so a colour change on any Theme reapplies whichever theme
            // is currently selected.
            ClearThemes();
            ApplyTheme(SelectedTheme);
            CallThemeChanged();
        }

        public static Application App { get; set; }

        private Theme _selectedTheme;
        public Theme SelectedTheme
        {
            get { return _selectedTheme; }
            set
            {
                if (value == null)
                {
                    // Null is mapped to the system default theme, so SelectedTheme is never left
                    // null by this setter.
                    value = Themes[0];
                }

                // Reference comparison. Reassigning the same Theme object does nothing, which is
                // why Load clears the field first.
                if (_selectedTheme == value )
                    return;

                _selectedTheme = value;
                
                // Runs for every theme, so choosing the system default removes all theme
                // dictionaries and merges none.
                ClearThemes();

                if (value != null && value.Name != SystemThemeName)
                {
                    ApplyTheme(value);
                }

                CallThemeChanged();
            }
        }

        /// <summary>
        /// Builds "Name:Color", for example "Calsavik:Dark"; a theme with no colours, such as
        /// "Metro", gives just the name.
        /// </summary>
        private string GetCurrentThemeName()
        {
            if (SelectedTheme == null)
                return SystemThemeName;
            string returnValue = SelectedTheme.Name;
            if (SelectedTheme.Colors != null && SelectedTheme.Colors.Count > 0)
            {
                returnValue = returnValue + ":" + SelectedTheme.SelectedColor.Name;
            }
            return returnValue;
        }
        
        private void ApplyTheme(Theme theme)
        {
            
            // The base dictionary is merged before the colour dictionary, so colour keys win over
            // base keys with the same name. For Calsavik with Dark, this merges BasePath +
            // "clearTheme/Theme.xaml" and then BasePath + "clearTheme/brushes/dark.xaml".
            var locations = new List<string>();

            // With an empty Path, no base dictionary is merged.
            if(!String.IsNullOrWhiteSpace(theme.Path))
                locations.Add(theme.Folder+"/"+theme.Path);

            // Only themes with at least two colours get a colour dictionary. For a theme with
            // exactly one colour, none is merged.
            if (theme.Colors!=null && theme.Colors.Count>1)
            {
                if (theme.SelectedColor == null || !theme.Colors.Contains(theme.SelectedColor))
                {
                    // Writes the field rather than the property, so SelectedColorChanged is not
                    // raised; raising it would clear and apply the theme again from inside
                    // ApplyTheme.
                    theme._selectedColor = theme.Colors[0];
                }
                
                locations.Add(theme.Folder + "/" + theme.SelectedColor.Path);
            }

            foreach (string location in locations)
            {
                try
                {
                    // Setting Source loads the XAML at once. A location that fails to load is
                    // skipped, and the other locations are still merged.
                    var dictionary = new ResourceDictionary { Source = new Uri(BasePath + location, UriKind.RelativeOrAbsolute) };
                    // Strips nested merged dictionaries that point at any of this theme's colour
                    // files. If the base file merged brushes/light.xaml itself, that copy would
                    // otherwise stay when Dark is chosen.
                    ClearResource(dictionary, theme);
                    App.Resources.MergedDictionaries.Add(dictionary);
                }
                catch (Exception)
                {

                }
            }
        }

        private void ClearResource(ResourceDictionary res, Theme theme)
        {
            foreach (var color in theme.Colors)
            {
                // ToList takes a snapshot so removals do not change the collection being
                // enumerated. A dictionary written inline has no Source and is kept.
                var dictionaries = res.MergedDictionaries.Where(p => p.Source != null && p.Source.ToString().Contains(theme.Folder + "/" + color.Path)).ToList();
                foreach (var dictionary in dictionaries)
                {
                    res.MergedDictionaries.Remove(dictionary);
                }
            }
            // Recurses depth-first into the dictionaries that remain, so colour files merged at
            // any depth are removed.
            foreach (var resDit in res.MergedDictionaries)
            {
                ClearResource(resDit, theme);
            }
        }

        private void ClearThemes()
        {
            // Matches are collected first, because removing from MergedDictionaries inside the
            // foreach would throw. A dictionary written inline has no Source and is kept.
            var dics = new List<ResourceDictionary>();

            foreach (ResourceDictionary o in App.Resources.MergedDictionaries)
            {
                // Dictionaries from outside BasePath, such as the application's own, are left in
                // place.
                if (o.Source != null && o.Source.ToString().Contains(BasePath))
                {
                    dics.Add(o);
                }
            }
            foreach (ResourceDictionary resourceDictionary in dics)
            {
                App.Resources.MergedDictionaries.Remove(resourceDictionary);
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// One selectable theme. Folder and Path locate the base dictionary under BasePath, and Colors
    /// lists its optional colour dictionaries.
    /// </summary>
    public class Theme:INotifyPropertyChanged
    {
        private string _name;
        private string _path;
        private string _folder;
        /// <summary>
        /// Internal so that ThemeManager can set a fallback colour without raising
        /// SelectedColorChanged.
        /// </summary>
        internal ThemeColor _selectedColor;

        /// <summary>
        /// A single static handler shared by all Theme instances, so ThemeManager hears colour
        /// changes from any theme through one subscription.
        /// </summary>
        public static EventHandler SelectedColorChanged = delegate { };
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                ChangedProperty("Name");
            }
        }

        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                ChangedProperty("Path");
            }
        }

        public string Folder
        {
            get { return _folder; }
            set
            {
                _folder = value;
                ChangedProperty("Folder");
            }
        }

        private List<ThemeColor> _colors = new List<ThemeColor>();
        public ThemeColor SelectedColor
        {
            get { return _selectedColor; }
            set
            {
                // No equality check: every assignment, even of the same colour, makes ThemeManager
                // clear and apply the dictionaries again.
                _selectedColor = value;
                ChangedProperty("SelectedColor");
                SelectedColorChanged(this, null);
            }
        }

        public List<ThemeColor> Colors
        {
            get { return _colors; }
            set
            {
                _colors = value; ChangedProperty("Colors");
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>
    /// One colour variant. Name is matched by Load and printed by GetCurrentThemeName, and Path is
    /// relative to the owning theme's Folder.
    /// </summary>
    public class ThemeColor : INotifyPropertyChanged
    {
        private string _Name;
        private string _Path;

        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                ChangedProperty("Name");
            }
        }

        public string Path
        {
            get { return _Path; }
            set
            {
                _Path = value;
                ChangedProperty("Path");
            }
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }
    }
}
