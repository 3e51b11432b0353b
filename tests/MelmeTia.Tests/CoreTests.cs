/*
 * Covers the core component model, the locale-dependent decimal and unit conversions, the colour
 * format, and the FilterDataMgr table loading. Components, configurations, properties and points
 * are all made by SWObjectFactory, joined together, then stored in the shared SWCompManager, which
 * is cleared first. Conversions that depend on the current culture run inside InCulture, which
 * always restores the previous culture. FilterDataMgr reads a SQLite database placed in a
 * temporary library folder set through PipingDBUtility.
 */
using System.Collections.Generic;
using SWCommonComponents;
using SWCommonProperties;
using SWComponentManager;
using SWConfigurations;
using SWCPoints;
using SWObjectFactoryFunction;
using MelmeTia.Utility;
using Xunit;

namespace MelmeTia.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// The factory picks the property class from type, and the name and value are set on the
        /// returned object.
        /// </summary>
        private static SWCommonBaseProperty Property(SWObjectFactory factory, EnumUtility.e_PropertyTypes type, string name, string value)
        {
            SWCommonBaseProperty property = factory.CreateSWCommonProperty(type);
            property.PropertyName = name;
            property.PropValue = value;
            return property;
        }

        // As the import joins them: a component from the factory, its configurations with their
        // properties and points, the component handed to the shared manager.
        [Fact]
        public void Factory_BuildsComponentWithConfigurations_ManagerHoldsIt()
        {
            SWCompManager manager = SWCompManager.CreateInstance();
            // The manager is a shared instance, so it is cleared first to let Assert.Single see
            // only this test's component.
            manager.ClearAllSWComponent();
            SWObjectFactory factory = new SWObjectFactory();

            SWComponentBase component = factory.CreateSWComponent(EnumUtility.e_ComponentTypes.e_Elbow);
            component.DBTableName = "Components";
            component.InsertOneCompProperty(Property(factory, EnumUtility.e_PropertyTypes.e_PipingCompProp, "ComponentName", "elbow.sldprt"));
            // The configurations are inserted in this order, and the assertions rely on that
            // order, reading "45L" at index 1.
            foreach (string configName in new[] { "90L", "45L" })
            {
                SWConfigBase config = factory.CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_PipingElbowConfig);
                config.DBTableName = "Configurations_Elbow";
                config.InsertOneConfigProperty(Property(factory, EnumUtility.e_PropertyTypes.e_PipingConfigProp, "ConfigurationName", configName));
                SWCPoint point = factory.CreateSWCPoint();
                point.InsertOneCPointProperty(Property(factory, EnumUtility.e_PropertyTypes.e_PipingCPointProp, "PortID", "1"));
                config.InsertOneConfigCPoint(point);
                component.InsertOneCompConfig(config);
            }
            manager.InsertOneSWComponent(component);

            SWComponentBase stored = Assert.Single(manager.GetAllSWComponent());
            Assert.Equal(EnumUtility.e_ComponentTypes.e_Elbow, stored.ComponentType);
            Assert.Equal("elbow.sldprt", stored.GetCompPropertyByName("ComponentName").PropValue);
            // Property lookup is case-sensitive, so the lower-case name finds nothing.
            Assert.Null(stored.GetCompPropertyByName("componentname"));
            List<SWConfigBase> configs = stored.GetAllCompConfiguration();
            Assert.Equal(2, configs.Count);
            // A configuration created with e_PipingElbowConfig comes back as an SWElbowConfig.
            Assert.IsType<SWElbowConfig>(configs[0]);
            Assert.Equal("45L", configs[1].GetConfigPropertyByName("ConfigurationName").PropValue);
            Assert.Equal("1", Assert.Single(configs[1].GetAllConfigCPoint()).GetPropertyByName("PortID").PropValue);
        }

        // --- unit and decimal conversions (FileApiUtility, SWApiUtility) ---

        private static T InCulture<T>(string name, System.Func<T> action)
        {
            // The finally block puts back the saved culture even when the action throws, so
            // culture changes never leak into other tests on the thread.
            System.Globalization.CultureInfo saved = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(name);
            try
            {
                return action();
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = saved;
            }
        }

        // Values are stored in the library files in en-US form and shown in the user's form.
        [Fact]
        public void Decimal_StoredFormToUserFormAndBack()
        {
            string shown = InCulture("de-DE", () =>
            {
                // "1,234.5" is read in its stored en-US form with a group separator and shown for
                // de-DE as "1234,5", with no group separator.
                Assert.True(FileApiUtility.convertDecimalValueToCurrentLanguageDecimalValue("1,234.5", out string value));
                return value;
            });
            Assert.Equal("1234,5", shown);
            // The reverse conversion turns the de-DE "1234,5" back into the stored "1234.5".
            Assert.Equal("1234.5", InCulture("de-DE", () => FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue("1234,5")));
        }

        [Fact]
        public void Decimal_TextThatIsNoNumber_IsRefusedOrKept()
        {
            // Text with a unit is refused, and the out value is set to "".
            Assert.False(FileApiUtility.convertDecimalValueToCurrentLanguageDecimalValue("12 mm", out string value));
            Assert.Equal("", value);
            // In the other direction, text that is not a number is returned unchanged.
            Assert.Equal("abc", FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue("abc"));
        }

        // A picked colour is stored as "#rrggbb"; each component takes two digits.
        [Fact]
        public void HexColor_EachComponentTakesTwoDigits()
        {
            // Each byte becomes two lower-case hex digits, so 10, 0 and 255 give "0a", "00" and
            // "ff".
            Assert.Equal("#0a00ff", SWApiUtility.ToHexColor(System.Drawing.Color.FromArgb(10, 0, 255)));
        }

        // Each unit once as source and once as target; meters pass through both switches unchanged.
        [Theory]
        [InlineData(2.0, e_UnitType.e_Inch, e_UnitType.e_Centimeter, 5.08)]
        [InlineData(50.8, e_UnitType.e_Millimeter, e_UnitType.e_Inch, 2.0)]
        [InlineData(5.0, e_UnitType.e_Centimeter, e_UnitType.e_Millimeter, 50.0)]
        public void Unit_LengthConversion(double value, e_UnitType from, e_UnitType to, double expected)
        {
            // For example, 2 in times 2.54 gives 5.08 cm, 50.8 mm divided by 25.4 gives 2 in, and
            // 5 cm gives 50 mm. Results are compared to nine decimal places.
            Assert.Equal(expected, SWApiUtility.ConvertTo(value, from, to), 9);
        }

        [Fact]
        public void Unit_VolumeGoesByTheCubeOfTheLength()
        {
            // Volume scales by the cube of the length factor, so 1000 cm³ is 1000 × 0.01³ = 0.001
            // m³.
            Assert.Equal(0.001, SWApiUtility.ConvertToCubicMeter(1000, e_UnitType.e_Centimeter), 12);
            Assert.Equal(0.0254 * 0.0254 * 0.0254, SWApiUtility.ConvertToCubicMeter(1, e_UnitType.e_Inch), 15);
        }

        // Mass per length as the cable table reads it; with the language library missing only the
        // two fixed English units are known.
        [Fact]
        public void MassPerLength_UnitMustEndTheText()
        {
            // The unit may come in upper case and is written back in lower case, so "2.5KG/KM"
            // becomes "2.5kg/km".
            Assert.True(FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue("2.5KG/KM", out string read));
            Assert.Equal("2.5kg/km", read);
            // Under de-DE the number part of the result is written with a comma, giving
            // "2,5lb/ft".
            Assert.Equal("2,5lb/ft", InCulture("de-DE", () =>
            {
                Assert.True(FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue("2.5lb/ft", out string value));
                return value;
            }));
            // A unit with no number, text after the unit, or text before the number each make the
            // conversion fail.
            Assert.False(FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue("kg/km", out _));
            Assert.False(FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue("2.5kg/km x", out _));
            Assert.False(FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue("x kg/km", out _));
        }

        // --- FilterDataMgr ---

        // The piping database page's tables as FilterDataMgr loads them from the library folder.
        [Fact]
        public void FilterDataMgr_LoadsTheLibraryTables()
        {
            // A unique folder under the temp path serves as the routing library folder, and the
            // database file path is derived from it.
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MelmeTiaTests", System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            MelmeTia.AdminTool.PipingDBUtility.RoutingLibraryPath = dir;
            SQLiteManager.c_PipingLibSQLiteMgr db = new SQLiteManager.c_PipingLibSQLiteMgr();
            db.SetDataBaseSource(MelmeTia.AdminTool.PipingDBUtility.GetDataBasePathName());
            // Only two tables are created, with two rows in Components and none in Component_Type.
            db.CreateTable("Components", new[] { "ComponentName", "ComponentType" });
            db.CreateTable("Component_Type", new[] { "Type" });
            db.InsertOneRowData("Components", new[] { "ComponentName", "ComponentType" }, new[] { "elbow90", "Elbow" });
            db.InsertOneRowData("Components", new[] { "ComponentName", "ComponentType" }, new[] { "tee", "Tee" });

            // GetInstance returns the shared manager, so its tables carry over between calls.
            FilterDataMgr mgr = FilterDataMgr.GetInstance;
            // A return of 0 means the fill succeeded, and the two created tables are loaded.
            Assert.Equal(0, mgr.FillDBOriginTables());
            Assert.Equal(2, mgr.DBOriginTables.Tables["Components"].Rows.Count);
            Assert.NotNull(mgr.DBOriginTables.Tables["Component_Type"]);
            // Loading stops at the first table the database lacks.
            Assert.Null(mgr.DBOriginTables.Tables["Configurations_Cross"]);
            // Filling a second time leaves two tables, so the earlier tables are not duplicated.
            mgr.FillDBOriginTables();
            Assert.Equal(2, mgr.DBOriginTables.Tables.Count);
        }

    }
}
