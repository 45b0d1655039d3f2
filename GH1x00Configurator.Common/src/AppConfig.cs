/*
 * Keeps the program's user settings on ApplicationSettingsBase and gives each one a typed property
 * over the base's string-keyed indexer; the grid attributes decide which settings the options grid
 * shows and how they are labelled. Speed and distance settings are stored in kilometres and are
 * converted on every get and set through one static converter, built from the shared instance's
 * MeasurementSystem. When the measurement system changes, OnPropertyChanged drops that converter,
 * so the next conversion uses the new units. Several setters keep a range, or keep two settings in
 * step, by ignoring or rewriting values. Two getters also write: ObjectStatusTimeoutTimeSpan moves
 * an old day count into its span, and UICulture stores the culture it picks. IsMapConfigProperty
 * lets callers tell, from a property name, whether a setting is flagged as affecting the map.
 */
namespace GH1x00Configurator.Common {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using Jalterex.Localization;
    using System.Drawing;
    using System.Threading;
    using System.Reflection;
    using Jalterex.Mapping;
    using Jalterex.Globalization;
    using GH1x00Configurator.Common.Mapping;
    using System.Drawing.Design;
    using System.Windows.Forms;


    /// <summary>
    /// Settings holder behind the options grid. Browsable properties appear in the grid, grouped
    /// and labelled through the resource keys in their attributes. MapConfigProperty marks the
    /// settings that change what the map draws.
    /// </summary>
    public sealed class AppConfig : ApplicationSettingsBase {
        /// <summary>
        /// Single shared instance. The static converter above is built from this instance's
        /// MeasurementSystem, not from any other AppConfig.
        /// </summary>
        static AppConfig defaultInstance = new AppConfig();

        /// <summary>
        /// Cache of the unit converter, shared by every instance because it is static. Null means
        /// it must be rebuilt. It starts null, is set only by CurrentDisplayUnitsConverter and is
        /// cleared only by OnPropertyChanged.
        /// </summary>
        static DisplayUnitsConverter currentDisplayUnitsConverter;

        /// <summary>
        /// Nothing is read here; the base loads stored values on first access through the indexer.
        /// A second instance is a separate object, while the unit converter is always built from
        /// Default.
        /// </summary>
        public AppConfig() {
        }

        /// <summary>
        /// Every caller that goes through Default shares one object, so a value set through it is
        /// seen at once by every other reader of Default, whether or not it has been saved.
        /// </summary>
        public static AppConfig Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Built lazily from Default.MeasurementSystem and reused until OnPropertyChanged clears
        /// it. Properties that convert units read it on every get and set, so they always use the
        /// same converter.
        /// </summary>
        public static DisplayUnitsConverter CurrentDisplayUnitsConverter
        {
            get
            {
                if (currentDisplayUnitsConverter == null)
                {
                    // Default.MeasurementSystem is read through the settings indexer, so the first
                    // conversion may also be the first load of the settings.
                    currentDisplayUnitsConverter = new DisplayUnitsConverter(Default.MeasurementSystem);
                }

                // Between a MeasurementSystem change and the next read, this returns the same
                // object each time, so a get and the set that follows it use the same units.
                return currentDisplayUnitsConverter;
            }
        }

        /// <summary>
        /// Redeclared only to add Browsable(false), so the base property does not appear in the
        /// settings grid.
        /// </summary>
        [Browsable(false)]
        public new bool IsSynchronized {
            get {
                // Passes straight through to the base value; only the attribute differs.
                return base.IsSynchronized;
            }
        }

        /// <summary>
        /// DefaultValue is what the grid treats as the default, for reset and for showing a value
        /// as changed. DefaultSettingValue is what the settings store starts with. Both are given
        /// here as 4.
        /// </summary>
        [ResourceCategory("AppConfigDataRepresentationCategory", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigStopSpeedDisplayName", typeof(AppConfig))]
	[ResourceDescriptionKmphFormat("AppConfigStopSpeedDescriptionFormat", typeof(AppConfig))]
	[MapConfigProperty]
        [DefaultValue((short)(4))]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("4")]
		public short StopSpeed {
            get {
                // Stored in km/h and shown in the selected units, rounded to a whole number.
                // Math.Round rounds halves to even by default, so a converted 2.5 shows as 2 and
                // 3.5 as 4.
                return (short)Math.Round(CurrentDisplayUnitsConverter.DisplayUnitsFromKm((short)this["StopSpeed"]));
            }
            set {
                // The entered value is converted back to km/h and rounded before storing. A
                // negative result is dropped without any error, so the old value stays.
                short stopSpeedInKmh = (short)Math.Round(CurrentDisplayUnitsConverter.KmFromDisplayUnits((double)value), 0);

                // The check runs on the converted and rounded km/h value. An entry that converts
                // to -0.4 km/h rounds to 0 and is stored; one that converts to -0.6 rounds to -1
                // and is dropped.
                if (stopSpeedInKmh > -1)
                    this["StopSpeed"] = stopSpeedInKmh;
            }
        }

        [ResourceCategory("AppConfigDataRepresentationCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigMeasurementSystemDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMeasurementSystemDisplayName", typeof(AppConfig))]
	[MapConfigProperty]
        [DefaultValue(MeasurementSystem.Metric)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Metric")]
		public MeasurementSystem MeasurementSystem {
            // Unboxing needs the stored object to be this exact enum type. The settings store
            // turns the default string Metric into the enum member of that name.
            get {
                return ((MeasurementSystem)(this["MeasurementSystem"]));
            }
            set {
                // A set through the indexer raises PropertyChanged named MeasurementSystem, which
                // OnPropertyChanged watches. Stored kilometre and km/h values are not rewritten,
                // so the same stored speed just shows in the new units.
                this["MeasurementSystem"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigMapLineWidthDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMapLineWidthDisplayName", typeof(AppConfig))]
	[MapConfigProperty]
	[DefaultValue(3)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("3")]
		public int MapLineWidth {
            get {
                // The cast requires the stored value to be an int; the settings store makes the
                // default string 3 into one.
                return ((int)(this["MapLineWidth"]));
            }
            set {
                // Only widths 1 to 5 are kept. Anything else, including 0 and 6, is ignored
                // without error.
                if (value < 6 && value > 0) {
                    // For example, 3 is stored, while 0, 6 and -1 each leave the previous width in
                    // place.
                    this["MapLineWidth"] = value;
                }
            }        
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigMapSymbolSizeDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMapSymbolSizeDisplayName", typeof(AppConfig))]
	[DefaultValue(SymbolSize.Normal)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Big")]
		public SymbolSize MapSymbolSize {
            get {
                return ((SymbolSize)(this["MapSymbolSize"]));
            }
            set {
                this["MapSymbolSize"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigMapLineColorDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMapLineColorDisplayName", typeof(AppConfig))]
	[DefaultValue("Blue")]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Blue")]
		public Color MapLineColor {
            get {
                // The settings store turns the default string Blue into a Color. The grid's
                // default is given separately by the DefaultValue attribute above.
                return ((Color)(this["MapLineColor"]));
            }
            set {
                // Any Color is accepted, including transparent or custom ones; there is no check.
                this["MapLineColor"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigShowDirectionsDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigShowDirectionsDisplayName", typeof(AppConfig))]
	[DefaultValue(true)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ShowDirections {
            get {
                // A plain flag with no link to other settings, unlike the stop flags further down.
                return ((bool)(this["ShowDirections"]));
            }
            set {
                this["ShowDirections"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescriptionKmFormat("AppConfigMinDistanceInTrackDescriptionFormat", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMinDistanceInTrackDisplayName", typeof(AppConfig))]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[MapConfigProperty]
		public double MinDistanceInTrack {
            get {
                // Declared before the branch so that both the stored and the fallback case are
                // converted the same way below.
                double val;

                // This setting has no DefaultSettingValue, so it is null until first saved. The
                // fallback is 30/1000 km, which is 0.03 km.
                if (null == this["MinDistanceInTrack"])
                    val = 30d / 1000d;
                else
                    val = (double)this["MinDistanceInTrack"];

                // The value is rounded to two decimals after conversion. So what the grid shows
                // may differ slightly from the stored kilometres.
                return Math.Round(CurrentDisplayUnitsConverter.DisplayUnitsFromKm(val), 2);
            }
            set {
                // The stored value is kept in kilometres, rounded to two decimals. For example,
                // 0.004 km becomes 0, and 0.125 km becomes 0.12 because halves round to even.
                double minDist = Math.Round(CurrentDisplayUnitsConverter.KmFromDisplayUnits(value), 2);

                // The check runs on the rounded kilometres. For example, an entry that converts to
                // -0.004 km rounds to 0 and is stored as 0, while -0.006 km rounds to -0.01 and is
                // dropped.
                if (minDist >= 0)
                    this["MinDistanceInTrack"] = minDist;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescriptionKmFormat("AppConfigMinDistanceInTrackWhenEngineOffDescriptionFormat", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMinDistanceInTrackWhenEngineOffDisplayName", typeof(AppConfig))]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		public double MinDistanceInTrackWhenEngineOff {
            get {
                double val;

                // Null until first saved, like MinDistanceInTrack. The fallback is 500/1000 km,
                // which is 0.5 km.
                if (null == this["MinDistanceInTrackWhenEngineOff"])
                    val = 500d / 1000d;
                else
                    val = (double)this["MinDistanceInTrackWhenEngineOff"];

                // With the 0.5 km fallback, the grid shows 0.5 converted into the selected units
                // and rounded to two decimals.
                return Math.Round(CurrentDisplayUnitsConverter.DisplayUnitsFromKm(val), 2);
            }
            set {
                // Same rounding and non-negative rule as MinDistanceInTrack.
                double minDist = Math.Round(CurrentDisplayUnitsConverter.KmFromDisplayUnits(value), 2);

                if (minDist >= 0)
                    this["MinDistanceInTrackWhenEngineOff"] = minDist;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigExcludeEngineOffPointsDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigExcludeEngineOffPointsDisplayName", typeof (AppConfig))]
	[DefaultValue(true)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ExcludeEngineOffPoints {
            get {
                // Read by value only. Its own setter has no rule tying it to any other setting.
                return ((bool)(this["ExcludeEngineOffPoints"]));
            }
            set {
                this["ExcludeEngineOffPoints"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigShowObjectsNumbersInMapDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigShowObjectsNumbersInMapDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool ShowObjectsNumbersInMap {
            get {
                // A plain flag, stored and returned as is.
                return ((bool)(this["ShowObjectsNumbersInMap"]));
            }
            set {
                this["ShowObjectsNumbersInMap"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigMinSatellitesInTrackDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMinSatellitesInTrackDisplayName", typeof(AppConfig))]
	[DefaultValue(0)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int MinSatellitesInTrack {
            get {
                // The value comes back as stored; the non-negative rule lives only in the setter.
                return ((int)(this["MinSatellitesInTrack"]));
            }
            set {
                // Negative counts are ignored. 0 is the default.
                if (value >= 0)
                    this["MinSatellitesInTrack"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigOptimizedMapCenteringDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigOptimizedMapCenteringDisplayName", typeof(AppConfig))]
	[MapConfigProperty]
	[DefaultValue(false)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool OptimizedMapCentering {
            get {
                // A plain flag; the MapConfigProperty attribute is what lets a change to it be
                // recognised as a map change.
                return ((bool)(this["OptimizedMapCentering"]));
            }
            set {
                this["OptimizedMapCentering"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigShowIntermediateStopsDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigShowIntermediateStopsDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool ShowIntermediateStops {
            get {
                // Returns the stored flag. While ShowInfoForAllStops is on, the two setters keep
                // this on too.
                return ((bool)(this["ShowIntermediateStops"]));
            }
            set {
                // Turning intermediate stops off also turns off info for all stops. This keeps the
                // rule that ShowInfoForAllStops is true only when ShowIntermediateStops is true.
                if ((false == value) && (bool)this["ShowInfoForAllStops"])
                    this["ShowInfoForAllStops"] = false;

                // ShowInfoForAllStops is written first, so when stops are turned off its
                // PropertyChanged fires first. Between the two writes the state is stops on and
                // info off, which the rule allows. The write goes through the indexer, not the
                // other property, so no setter runs twice.
                this["ShowIntermediateStops"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigShowInfoForAllStopsDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigShowInfoForAllStopsDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool ShowInfoForAllStops {
            get {
                // True only while ShowIntermediateStops is also true, as long as both are changed
                // through these setters.
                return ((bool)(this["ShowInfoForAllStops"]));
            }
            set {
                // The other half of the same rule: asking for info on all stops switches
                // intermediate stops on first.
                if (value && (false == (bool)this["ShowIntermediateStops"]))
                    this["ShowIntermediateStops"] = true;

                // The write above used the indexer, not the ShowIntermediateStops property, so
                // that setter's rule is not run again. Between the two writes the state is stops
                // on and info off, which is allowed.
                this["ShowInfoForAllStops"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigMinStopTimeToShowStopPointDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMinStopTimeToShowStopPointDisplayName", typeof(AppConfig))]
	[DefaultValue(0)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int MinStopTimeToShowStopPoint {
            get {
                // Returns the stored count; this setting has no unit conversion.
                return ((int)(this["MinStopTimeToShowStopPoint"]));
            }
            set {
                // Negative values are ignored. 0 is the default.
                if (value >= 0)
                    this["MinStopTimeToShowStopPoint"] = value;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig)), ResourceDescriptionKmphFormat("AppConfigMaxSpeedInTrackDescriptionFormat", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMaxSpeedInTrackDisplayName", typeof(AppConfig))]
	[DefaultValue(0)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int MaxSpeedInTrack {
            get {
                // The cast truncates instead of rounding, unlike StopSpeed. For example, a
                // converted 12.9 shows as 12.
                return (int)CurrentDisplayUnitsConverter.DisplayUnitsFromKm((int)this["MaxSpeedInTrack"]);
            }
            set {
                // Rounded to whole km/h before storing. Negative results are dropped silently.
                int speedKmh = (int)Math.Round(CurrentDisplayUnitsConverter.KmFromDisplayUnits(value), 0);

                // For example, an entry that converts to -0.4 km/h rounds to 0 and is stored; -0.6
                // rounds to -1 and is dropped.
                if (speedKmh >= 0)
                    this["MaxSpeedInTrack"] = speedKmh;
            }
        }

        [ResourceCategory("AppConfigMapCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigDrawOnlyOnActiveMapDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigDrawOnlyOnActiveMapDisplayName", typeof(AppConfig))]
	[DefaultValue(true)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool DrawOnlyOnActiveMap {
            get {
                return ((bool)(this["DrawOnlyOnActiveMap"]));
            }
            set {
                this["DrawOnlyOnActiveMap"] = value;
            }
        }

        [ResourceCategory("AppConfigMessagingCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigMessagesRefreshRateDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigMessagesRefreshRateDisplayName", typeof(AppConfig))]
	[DefaultValue(0)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int MessagesRefreshRate {
            get {
                // Returned as stored. 0, the default, is a valid value, since the setter accepts
                // it.
                return ((int)(this["MessagesRefreshRate"]));
            }
            set {
                // Negative rates are ignored. 0 is the default.
                if (value >= 0)
                    this["MessagesRefreshRate"] = value;
            }
        }

        [ResourceCategory("AppConfigUserInterfaceCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigRememberWindowsLayoutDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigRememberWindowsLayoutDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool RememberWindowsLayout {
            get {
                return ((bool)(this["RememberWindowsLayout"]));
            }
            set {
                this["RememberWindowsLayout"] = value;
            }
        }

        [ResourceCategory("AppConfigUserInterfaceCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigRememberToolBarLayoutDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigRememberToolBarLayoutDisplayName", typeof(AppConfig))]
	[DefaultValue(true)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool RememberToolBarLayout {
            get {
                return ((bool)(this["RememberToolBarLayout"]));
            }
            set {
                this["RememberToolBarLayout"] = value;
            }
        }

        [ResourceCategory("AppConfigGraphicParametersCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigShowLineInGraphicDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigShowLineInGraphicDisplayName", typeof(AppConfig))]
	[DefaultValue(true)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ShowLineInGraphic {
            // A plain flag with no conversion or check.
            get {
                return ((bool)(this["ShowLineInGraphic"]));
            }
            set {
                this["ShowLineInGraphic"] = value;
            }
        }

        [ResourceCategory("AppConfigGraphicParametersCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigFillLineInGraphicDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigFillLineInGraphicDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool FillLineInGraphic {
            get {
                return ((bool)(this["FillLineInGraphic"]));
            }
            set {
                this["FillLineInGraphic"] = value;
            }
        }

        [ResourceCategory("AppConfigGraphicParametersCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigSymbolTypeInGraphicDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigSymbolTypeInGraphicDisplayName", typeof(AppConfig))]
	[DefaultValue(5.0f)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("5")]
		public float SymbolSizeInGraphic {
            get {
                // The cast requires a float; the settings store turns the default string 5 into
                // 5.0f.
                return ((float)(this["SymbolSizeInGraphic"]));
            }
            set {
                this["SymbolSizeInGraphic"] = value;
            }
        }

        /// <summary>
        /// Serialised as XML rather than as a converted string. It has a category, but
        /// Browsable(false) keeps it out of the grid.
        /// </summary>
        [ResourceCategory("AppConfigGraphicParametersCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigWorkTimeGraphicMinTimeDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigWorkTimeGraphicMinTimeDisplayName", typeof(AppConfig))]
	[DefaultValue(15U)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("15")]
		[global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Xml)]
		[Browsable(false)]
		public uint WorkTimeGraphicMinTime {
            get {
                // Unboxed as uint, so a value stored with any other numeric type would fail this
                // cast.
                return ((uint)(this["WorkTimeGraphicMinTime"]));
            }
            set {
                this["WorkTimeGraphicMinTime"] = value;
            }
        }

        [ResourceCategory("AppConfigGraphicParametersCategory", typeof(AppConfig))]
	[ResourceDescriptionKmphFormat("AppConfigWorkTimeGraphicMinSpeedDescriptionFormat", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigWorktimeGraphicMinSpeedDisplayName", typeof(AppConfig))]
	[DefaultValue(15U)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("15")]
		public uint WorktimeGraphicMinSpeed {
            get {
                // Truncated on display, the same as MaxSpeedInTrack.
                return (uint)CurrentDisplayUnitsConverter.DisplayUnitsFromKm((uint)this["WorktimeGraphicMinSpeed"]);
            }
            set {
                // Rounded to whole km/h before storing. Unlike the other speed setters, there is
                // no range check here.
                uint speedKmh = (uint)Math.Round(CurrentDisplayUnitsConverter.KmFromDisplayUnits(value), 0);

                // Rounding happens before the cast, and halves go to even. For example, a km/h
                // value of 14.5 is stored as 14, and 15.5 as 16.
                this["WorktimeGraphicMinSpeed"] = speedKmh;
            }
        }

        [ResourceCategory("AppConfigGraphicParametersCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigWorktimeGraphicShowActivityTimeSpanDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigWorktimeGraphicShowActivityTimeSpanDisplayName", typeof(AppConfig))]
	[DefaultValue(true)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("true")]
		public bool WorktimeGraphicShowActivityTimeSpan {
            get {
                // The lowercase default string still becomes true, because Boolean parsing ignores
                // case.
                return ((bool)(this["WorktimeGraphicShowActivityTimeSpan"]));
            }
            set {
                this["WorktimeGraphicShowActivityTimeSpan"] = value;
            }
        }

        [ResourceCategory("AppConfigGraphicParametersCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigFontSizeInGraphicDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigFontSizeInGraphicDisplayName", typeof(AppConfig))]
	[DefaultValue(16.0f)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("16")]
		public float FontSizeInGraphic {
            get {
                // Returned as stored, with no check on size.
                return ((float)(this["FontSizeInGraphic"]));
            }
            set {
                this["FontSizeInGraphic"] = value;
            }
        }

        [ResourceCategory("AppConfigGeofencingCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigGeofencongLineColorDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigGeofencingLineColorDisplayName", typeof(AppConfig))]
	[DefaultValue("Red")]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Red")]
		public Color GeofencingLineColor {
            get {
                // The default string Red becomes a Color through the settings store.
                return ((Color)(this["GeofencingLineColor"]));
            }
            set {
                this["GeofencingLineColor"] = value;
            }
        }

        [ResourceCategory("AppConfigGeofencingCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigGeofencingNewLineColorDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigGeofencingNewLineColorDisplayName", typeof(AppConfig))]
	[DefaultValue("Green")]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("Green")]
		public Color GeofencingNewLineColor {
            get {
                // Stored and returned as is, the same as GeofencingLineColor.
                return ((Color)(this["GeofencingNewLineColor"]));
            }
            set {
                this["GeofencingNewLineColor"] = value;
            }
        }

        [ResourceCategory("AppConfigGeofencingCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigGeofencingLineWidthDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigGeofencingLineWidthDisplayName", typeof(AppConfig))]
	[DefaultValue(3)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("3")]
		public int GeofencingLineWidth {
            get {
                // Returns the width as stored. 0 can appear here, since the setter accepts it.
                return ((int)(this["GeofencingLineWidth"]));
            }
            set {
                // Negative widths are ignored. Zero is accepted, unlike MapLineWidth, which
                // requires at least 1.
                if (value >= 0)
                    this["GeofencingLineWidth"] = value;
            }
        }

        /// <summary>
        /// The settings store reads the default string 00:00 as a zero span. In the grid,
        /// TimeSpanHoursMinutesConverter turns the value to and from text.
        /// </summary>
        [ResourceCategory("AppConfigObjectsCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigObjectStatusTimeOutDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigObjectStatusTimeoutDisplayName", typeof(AppConfig))]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("00:00")]
		[DefaultValue("00:00"), TypeConverter(typeof(TimeSpanHoursMinutesConverter))]
		public TimeSpan ObjectStatusTimeoutTimeSpan {
            // Migrates the old whole-day ObjectStatusTimeout into the TimeSpan setting on first
            // read. For example, a stored 2 becomes 2 days. The old value is reset to 0 before the
            // assignment, so the migration runs only once.
            get {
                // migrate previous settings

                if ((int)this["ObjectStatusTimeout"] != 0)
                {
                    int days = (int)this["ObjectStatusTimeout"];
                    // Cleared before the assignment below. If the setter then rejects the span,
                    // the day count is still gone and the TimeSpan setting keeps what it had. A
                    // negative count is such a case, because its span is neither zero nor 10
                    // minutes or more. Any positive count passes, since one day is far over 10
                    // minutes.
                    this["ObjectStatusTimeout"] = 0;

                    // The value goes through the property setter, so the same
                    // zero-or-at-least-10-minutes rule applies to migrated values.
                    ObjectStatusTimeoutTimeSpan = new TimeSpan(days, 0, 0, 0);
                }

                // After a migration this is the span just stored, for example 2.00:00:00 from a
                // count of 2. The write is in memory only until the settings are saved.
                return (TimeSpan)this["ObjectStatusTimeoutTimeSpan"];
            }
            set {
                // Only zero or a span of 10 minutes or more is stored. For example, 00:05 is
                // silently ignored and the previous value stays.
                if (value == TimeSpan.Zero ||
                    value >= new TimeSpan(0, 10, 0))
                    this["ObjectStatusTimeoutTimeSpan"] = value;
            }
        }

        /// <summary>
        /// Hidden from the grid. It is still read by ObjectStatusTimeoutTimeSpan to migrate old
        /// settings, so it cannot be removed while old user files may exist.
        /// </summary>
        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
		[Obsolete]
		public int ObjectStatusTimeout {
            get {
                return ((int)(this["ObjectStatusTimeout"]));
            }
            set {
                // Storing a nonzero count here makes the next read of ObjectStatusTimeoutTimeSpan
                // move it into the span and reset this to 0.
                this["ObjectStatusTimeout"] = value;
            }
        }

        [ResourceCategory("AppConfigObjectsCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigShowLastKnownLocationDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigShowLastKnownLocationDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool ShowLastKnownLocation {
            get {
                // A plain flag, read as stored.
                return ((bool)(this["ShowLastKnownLocation"]));
            }
            set {
                this["ShowLastKnownLocation"] = value;
            }
        }

        /// <summary>
        /// Application-scoped, so Save does not write it to the user file. A value set here lasts
        /// only for the current run.
        /// </summary>
        [Browsable(false)]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("15")]
		public int ObjectsAutoRefreshPeriod {
            get {
                // Until changed in this run, this is the default of 15 from the attribute.
                return ((int)(this["ObjectsAutoRefreshPeriod"]));
            }
            set {
                // Negative periods are ignored.
                if (value >= 0)
                {
                    this["ObjectsAutoRefreshPeriod"] = value;
                }
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Xml)]
		public int[] ShowedObjects {
            get {
                // No default value is declared, so until a first set this can return null. The
                // setter's empty-array rule covers only values written through it.
                return ((int[])(this["ShowedObjects"]));
            }
            set {
                // Null is replaced with an empty array, so after any set the getter never returns
                // null.
                if (null == value) {
                    this["ShowedObjects"] = new int[] { };
                } else {
                    // A non-null array is stored as given, so an empty array passed in stays
                    // empty.
                    this["ShowedObjects"] = value;
                }
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
		public string Version {
            get {
                // No default value is declared, so this is null until something stores a version.
                return ((string)(this["Version"]));
            }
            set {
                this["Version"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
		public string DockingPanelConfig {
            get {
                // No default value is declared, so this is null until a layout string is stored.
                return ((string)(this["DockingPanelConfig"]));
            }
            set {
                this["DockingPanelConfig"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Xml)]
		public List<int[]> ObjectsFilterKeys {
            get {
                // Like ShowedObjects, this has no default value and can be null before the first
                // set.
                return ((List<int[]>)(this["ObjectsFilterKeys"]));
            }
            set {
                // Same rule as ShowedObjects: null becomes an empty list, so readers can enumerate
                // the value without a null check after a set.
                if (null == value) {
                    this["ObjectsFilterKeys"] = new List<int[]>();
                } else {
                    // A non-null list, empty or not, is stored as given.
                    this["ObjectsFilterKeys"] = value;
                }
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
		public string UICulture {
            get {
                // When no culture has been chosen, one is picked and stored so the choice sticks.
                // The thread's UI culture is tried first, then its parent (for example, a regional
                // culture falling back to its neutral language), and finally the culture of the
                // embedded resources.
                if (string.IsNullOrEmpty((string)this["UICulture"]))
                {
                    LocalizedCultureCollection cultureCollection = new LocalizedCultureCollection(Assembly.GetExecutingAssembly());

                    if (cultureCollection.Contains(Thread.CurrentThread.CurrentUICulture))
                    {
                        // Only the name is stored, for example de-AT, not the culture object, so
                        // readers must turn it back into a CultureInfo.
                        this["UICulture"] = Thread.CurrentThread.CurrentUICulture.Name;
                    }
                    else if (Thread.CurrentThread.CurrentUICulture.Parent != null &&
                             cultureCollection.Contains(Thread.CurrentThread.CurrentUICulture.Parent))
                    {
                        this["UICulture"] = Thread.CurrentThread.CurrentUICulture.Parent.Name;
                    }
                    else
                    {
                        // Reached only when neither the thread's UI culture nor its parent is in
                        // the collection.
                        this["UICulture"] = cultureCollection.EmbeddedResourceCulture.Name;
                    }
                }

                // Once a name is stored, later reads return it without checking the collection
                // again, even if the thread culture changes.
                return ((string)(this["UICulture"]));
            }
            set {
                // Setting null or an empty string makes the next read pick a culture again, as
                // described above.
                this["UICulture"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool WarningConsoleDetailsPanelCollapsed {
            get {
                return ((bool)(this["WarningConsoleDetailsPanelCollapsed"]));
            }
            set {
                this["WarningConsoleDetailsPanelCollapsed"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("175")]
		public int WarningConsoleSplitterDistance {
            get {
                // Any int is stored; there is no range check.
                return ((int)(this["WarningConsoleSplitterDistance"]));
            }
            set {
                this["WarningConsoleSplitterDistance"] = value;
            }
        }

        /// <summary>
        /// Flagged as a map setting even though it is hidden from the grid. A change to it can
        /// still be recognised through IsMapConfigProperty.
        /// </summary>
        [MapConfigProperty]
        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int ObjectSymbolClientDataSourceType {
            get {
                return ((int)(this["ObjectSymbolClientDataSourceType"]));
            }
            set {
                this["ObjectSymbolClientDataSourceType"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AllObjects")]
		public ObjectsZoomMode ObjectsZoomMode {
            get {
                // The settings store turns the default string AllObjects into the enum member of
                // that name.
                return ((ObjectsZoomMode)(this["ObjectsZoomMode"]));
            }
            set {
                this["ObjectsZoomMode"] = value;
            }
        }

        [ResourceCategory("AppConfigEventsCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigTraceEventsDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigTraceEventsDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool TraceEvents {
            get {
                // A plain flag. The interval that goes with it is checked in its own setter below.
                return ((bool)(this["TraceEvents"]));
            }
            set {
                this["TraceEvents"] = value;
            }
        }

        [ResourceCategory("AppConfigEventsCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigTraceEventsIntervalDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigTraceEventsIntervalDisplayName", typeof(AppConfig))]
	[DefaultValue(60)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("60")]
		public int TraceEventsInterval {
            get {
                return ((int)(this["TraceEventsInterval"]));
            }
            set {
                // Values under 10 throw instead of being ignored. Callers, including the grid,
                // must be ready to handle the exception.
                if (value < 10) {
                    string message = "Exeption";

                    // Thrown before anything is stored, so a rejected value leaves the previous
                    // interval. For example, 10 is stored and 9 throws.
                    throw new ApplicationException(message);
                }

                // Any value of 10 or more is stored; there is no upper limit.
                this["TraceEventsInterval"] = value;
            }
        }

        [ResourceCategory("AppConfigEventsCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigNewEventsSoundAlertDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigNewEventsSoundAlertDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool SoundAlertOnNewEvent {
            get {
                // A plain flag. The file to play is kept in NewEventSoundFileName, below.
                return ((bool)(this["SoundAlertOnNewEvent"]));
            }
            set {
                this["SoundAlertOnNewEvent"] = value;
            }
        }

        [ResourceCategory("AppConfigEventsCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigNewEventSoundFileNameDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigNewEventSoundFileNameDisplayName", typeof(AppConfig))]
	[Editor(typeof(WavFileNameEditor), typeof(UITypeEditor))]
	[DefaultValue("")]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string NewEventSoundFileName {
            get {
                // ToString is used instead of a cast, so the value comes back as a string.
                return this["NewEventSoundFileName"].ToString();
            }
            set {
                // Stored as given. The editor attribute only affects how the grid offers a file.
                this["NewEventSoundFileName"] = value;
            }
        }

        [ResourceCategory("AppConfigIButtonCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigUseIButtonDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigUseIButtonDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
	[MapConfigProperty]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool UseIButton {
            get {
                return ((bool)(this["UseIButton"]));
            }
            set {
                this["UseIButton"] = value;
            }
        }

        [ResourceCategory("AppConfigTrackReplayCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigTrackReplayShowInfoBalloonDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigTrackReplayShowInfoBalloonDisplayName", typeof(AppConfig))]
	[DefaultValue(false)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool TrackReplayShowInfoBalloon {
            get {
                // A plain flag, read as stored.
                return ((bool)(this["TrackReplayShowInfoBalloon"]));
            }
            set {
                this["TrackReplayShowInfoBalloon"] = value;
            }
        }

        [ResourceCategory("AppConfigTrackReplayCategory", typeof(AppConfig))]
	[ResourceDescription("AppConfigTrackReplayPauseDescription", typeof(AppConfig))]
	[ResourceDisplayName("AppConfigTrackReplayPauseDisplayName", typeof(AppConfig))]
	[DefaultValue(500)]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("500")]
		public int TrackReplayPause {
            get {
                return ((int)(this["TrackReplayPause"]));
            }
            set {
                // Any int is stored, negative values included; this setter has no range check.
                this["TrackReplayPause"] = value;
            }
        }

        /// <summary>
        /// The object activity line colours are hidden from the grid but flagged as map settings,
        /// so changing one from code still counts as a map change.
        /// </summary>
        [Browsable(false)]
        [MapConfigProperty]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [DefaultValue("Blue")]
		[global::System.Configuration.DefaultSettingValueAttribute("Blue")]
		public Color ObjectActivitySpreadingLineColor {
            get {
                // The default string Blue becomes a Color through the settings store, the same for
                // each of these activity colours.
                return ((Color)(this["ObjectActivitySpreadingLineColor"]));
            }
            set {
                this["ObjectActivitySpreadingLineColor"] = value;
            }
        }

        [Browsable(false)]
        [MapConfigProperty]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [DefaultValue("Blue")]
		[global::System.Configuration.DefaultSettingValueAttribute("Blue")]
		public Color ObjectActivityShovelingLineColor {
            get {
                return ((Color)(this["ObjectActivityShovelingLineColor"]));
            }
            set {
                this["ObjectActivityShovelingLineColor"] = value;
            }
        }

        [Browsable(false)]
        [MapConfigProperty]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [DefaultValue("Blue")]
		[global::System.Configuration.DefaultSettingValueAttribute("Blue")]
		public Color ObjectActivityCheckingLineColor {
            get {
                return ((Color)(this["ObjectActivityCheckingLineColor"]));
            }
            set {
                this["ObjectActivityCheckingLineColor"] = value;
            }
        }

        [Browsable(false)]
        [MapConfigProperty]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [DefaultValue("Blue")]
		[global::System.Configuration.DefaultSettingValueAttribute("Blue")]
		public Color ObjectActivitySpreadingAndShovelingLineColor {
            get {
                return ((Color)(this["ObjectActivitySpreadingAndShovelingLineColor"]));
            }
            set {
                this["ObjectActivitySpreadingAndShovelingLineColor"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
		public bool UseCustomProxyServer {
            get {
                // A plain flag, stored and returned as is.
                return ((bool)(this["UseCustomProxyServer"]));
            }
            set {
                this["UseCustomProxyServer"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CustomProxyServerAddress {
            get {
                // Stored and returned as the string it was given.
                return ((string)(this["CustomProxyServerAddress"]));
            }
            set {
                this["CustomProxyServerAddress"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
		public int CustomProxyServerPort {
            get {
                return ((int)(this["CustomProxyServerPort"]));
            }
            set {
                this["CustomProxyServerPort"] = value;
            }
        }


        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
		public bool CustomProxyServerReqAuth {
            get {
                return ((bool)(this["CustomProxyServerReqAuth"]));
            }
            set {
                this["CustomProxyServerReqAuth"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CustomProxyServerUserName {
            get {
                return ((string)(this["CustomProxyServerUserName"]));
            }
            set {
                this["CustomProxyServerUserName"] = value;
            }
        }

        [Browsable(false)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
		public string CustomProxyServerPassword {
            get {
                return ((string)(this["CustomProxyServerPassword"]));
            }
            set {
                this["CustomProxyServerPassword"] = value;
            }
        }

        /// <summary>
        /// Looks up the property by name through reflection and checks for
        /// MapConfigPropertyAttribute, ignoring inherited attributes. The name must match a public
        /// property of this class exactly, including case.
        /// </summary>
        public bool IsMapConfigProperty(string propertyName)
        {
            // GetType is always AppConfig, because the class is sealed. An unknown or wrongly
            // cased name makes GetProperty return null, and the next line then throws.
            PropertyInfo propertyInfo = GetType().GetProperty(propertyName);

            object[] attributes = propertyInfo.GetCustomAttributes(typeof(MapConfigPropertyAttribute), false);
            // For example, MapLineWidth gives true and TraceEvents gives false.
            return attributes.Length > 0;
        }

        /// <summary>
        /// When the measurement system changes, the cached converter is dropped. The next read of
        /// CurrentDisplayUnitsConverter then builds one for the new system. Without this, every
        /// unit-converting property would keep using the old units.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The base call raises PropertyChanged to subscribers; this override adds only the
            // converter reset after it.
            base.OnPropertyChanged(sender, e);

            // The comparison uses the exact property name string, so renaming MeasurementSystem
            // needs this literal changed too.
            if (e.PropertyName == "MeasurementSystem")
            {
                // Cleared rather than rebuilt here; the getter builds the new converter from
                // Default on next use. The field is static, so a MeasurementSystem change on any
                // instance clears it, yet the rebuilt converter always follows Default.
                currentDisplayUnitsConverter = null;
            }
        }
    }
}
