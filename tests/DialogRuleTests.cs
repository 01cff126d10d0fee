/*
 * Tests the rules behind the settings and project information dialogs by driving them directly,
 * with no dialog shown. Text-entry validation, pricing-config validation and the requested-date
 * mask are each loaded with one table row, run, and checked by reading back their state. The
 * requested-date test also saves the project data and reads it back under a different process time
 * zone, and restores that zone afterwards. The pricing tests turn a row's short codes into
 * settings, then rebuild the codes from the settings in a fixed order and compare the two strings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using RenraDex.Dialogs.UserControls;
using RenraDex.OexOrders;
using RenraDex.OexOrders.Config;
using RenraDex.OexOrders.ProjectData;
using RenraDex.Properties;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>The rules beneath the settings and project information dialogs.</summary>
    public class DialogRuleTests
    {
        [Theory]
        [InlineData("_Char35", true, "  ", "mandatory")]
        [InlineData("_Char13", false, "", null)]
        [InlineData("_Char13", false, " 40123450000091 ", "length")]
        [InlineData("_Char35", false, "Order\t4711", "invalid")]
        [InlineData("_Char4_VendorID", true, "A", "invalid")]
        [InlineData("_Char4_VendorID", true, " AB_1", null)]
        [InlineData("_Char32_VendorID_NotInSpec", true, "ab-c", "invalid")]
        [InlineData("_Value", true, "Value with spaces ", null)]
        public void InputValidationFlagsMandatoryTooLongAndInvalidEntries(string p_type, bool p_mandatory, string p_text, string p_flag)
        {
            // GetField finds the public static field whose name is in the row, and GetValue(null)
            // reads it as a static; a name with no such field makes GetField return null, so the
            // row fails here.
            var type = (OexDataTypeEntry)typeof(OexDataTypes).GetField(p_type).GetValue(null);
            var errors = new ErrorProvider();
            var box = new TextBox { Text = p_text };
            var validation = new InputValidation(type, errors, p_mandatory);
            box.Tag = validation;

            validation.ValidatingHandler(box, true);

            // When no message is expected, the expected value is an empty string, because
            // ErrorProvider.GetError returns "" for a control with no error set. The length and
            // invalid messages are formatted with the type's TypeName.
            string expected = p_flag == "mandatory" ? Resources.InputValidation_ErrMsgEntryIsMandatory
                : p_flag == "length" ? string.Format(Resources.InputValidation_ErrMsgEntryExceedsMaxLength, type.TypeName)
                : p_flag == "invalid" ? string.Format(Resources.InputValidation_ErrMsgEntryIsInvalid, type.TypeName) : "";
            Assert.Equal(expected, errors.GetError(box));
            // The text is trimmed in every row, including rows that fail. For example, "  " ends
            // as "" and " 40123450000091 " ends as "40123450000091", even though that row also
            // expects the length message.
            Assert.Equal(p_text.Trim(), box.Text);
        }

        /// <summary>
        /// Codes: PG/SG gross, PD/SD discounts (PD0/SD0 with mode None), PN/SN net price, VAT. Restrictive
        /// validation drops what lacks its prerequisite, lenient validation switches the prerequisite on.
        /// </summary>
        [Theory]
        [InlineData(true, "PD", "")]
        [InlineData(false, "PD", "PG PD")]
        [InlineData(true, "SD", "")]
        [InlineData(false, "SD", "SG SD")]
        [InlineData(true, "PG PD0", "PG")]
        [InlineData(false, "SG SD0", "SG SD")]
        [InlineData(true, "VAT", "")]
        [InlineData(false, "VAT", "SN VAT")]
        [InlineData(true, "PG PD PN SG SD SN VAT", "PG PD PN SG SD SN VAT")]
        public void ItemPricingValidationRestrictsOrCompletes(bool p_restrictive, string p_set, string p_expected)
        {
            ItemPricingConfig cfg = ItemPricingConfigClass.CreateNewInstance(p_restrictive);
            cfg.ApplyPreset_Nothing();
            string[] set = p_set.Split(' ');
            cfg.ExportPurchaseGrossPrice = set.Contains("PG");
            // "PD0" switches purchase discounts on but, as the next line shows, leaves their mode
            // at None, so the config is set to export discounts that have no mode.
            cfg.ExportPurchaseDiscounts = set.Contains("PD") || set.Contains("PD0");
            cfg.PurchaseDiscountExportMode = set.Contains("PD") ? DiscountExportMode.PercentageAndAbsolute : DiscountExportMode.None;
            cfg.ExportPurchaseNetPrice = set.Contains("PN");
            cfg.ExportSalesGrossPrice = set.Contains("SG");
            cfg.ExportSalesDiscounts = set.Contains("SD") || set.Contains("SD0");
            cfg.SalesDiscountExportMode = set.Contains("SD") ? DiscountExportMode.PercentageAndAbsolute : DiscountExportMode.None;
            cfg.ExportSalesNetPrice = set.Contains("SN");
            cfg.ExportVAT = set.Contains("VAT");

            // The test expects Validate to return true exactly when it changed the settings, that
            // is, when the row's expected codes differ from its input codes. For example, (true,
            // "PG PD0", "PG") must return true and drop the discount, while the full set must
            // return false.
            Assert.Equal(p_set != p_expected, cfg.Validate());

            // The codes are rebuilt in the fixed order PG PD PN SG SD SN VAT, and Where drops the
            // codes of settings that are off. So each row's expected string must be written in
            // that order.
            string state = string.Join(" ", new[] {
                cfg.ExportPurchaseGrossPrice ? "PG" : null, Discount("PD", cfg.ExportPurchaseDiscounts, cfg.PurchaseDiscountExportMode),
                cfg.ExportPurchaseNetPrice ? "PN" : null, cfg.ExportSalesGrossPrice ? "SG" : null,
                Discount("SD", cfg.ExportSalesDiscounts, cfg.SalesDiscountExportMode), cfg.ExportSalesNetPrice ? "SN" : null,
                cfg.ExportVAT ? "VAT" : null }.Where(s => s != null));
            Assert.Equal(p_expected, state);
            // A second call must find nothing to change, so one Validate call has to leave the
            // config settled.
            Assert.False(cfg.Validate());
        }

        /// <summary>Codes: PG/SG gross, PN/SN net price, HD header discounts (HD0 with mode None), HN header net price.</summary>
        [Theory]
        [InlineData(true, "HD", "")]
        [InlineData(false, "HD", "SG SN HD")]
        [InlineData(true, "SG HD", "SG")]
        [InlineData(true, "SG SN HD0", "SG SN")]
        [InlineData(false, "SG SN HD0", "SG SN HD")]
        [InlineData(true, "PG PN SG SN HD HN", "PG PN SG SN HD HN")]
        public void HeaderPricingValidationRestrictsOrCompletes(bool p_restrictive, string p_set, string p_expected)
        {
            HeaderPricingConfig cfg = HeaderPricingConfigClass.CreateNewInstance(p_restrictive);
            cfg.ApplyPreset_Nothing();
            string[] set = p_set.Split(' ');
            cfg.ExportPurchaseGrossPrice = set.Contains("PG");
            cfg.ExportPurchaseNetPrice = set.Contains("PN");
            cfg.ExportSalesGrossPrice = set.Contains("SG");
            cfg.ExportSalesNetPrice = set.Contains("SN");
            // "HD0" switches header discounts on but leaves their mode at None, as in the item
            // test.
            cfg.ExportHeaderDiscounts = set.Contains("HD") || set.Contains("HD0");
            cfg.HeaderDiscountExportMode = set.Contains("HD") ? DiscountExportMode.PercentageAndAbsolute : DiscountExportMode.None;
            cfg.ExportHeaderNetPrice = set.Contains("HN");

            // The result is checked in the same way as in the item test: true only when the
            // settings change. For example, (true, "SG HD", "SG") drops the header discounts.
            Assert.Equal(p_set != p_expected, cfg.Validate());

            string state = string.Join(" ", new[] {
                cfg.ExportPurchaseGrossPrice ? "PG" : null, cfg.ExportPurchaseNetPrice ? "PN" : null,
                cfg.ExportSalesGrossPrice ? "SG" : null, cfg.ExportSalesNetPrice ? "SN" : null,
                Discount("HD", cfg.ExportHeaderDiscounts, cfg.HeaderDiscountExportMode), cfg.ExportHeaderNetPrice ? "HN" : null }.Where(s => s != null));
            Assert.Equal(p_expected, state);
        }

        /// <summary>A discount's code when exported, or its mode when not exported but left with one.</summary>
        private static string Discount(string p_code, bool p_export, DiscountExportMode p_mode)
        {
            // A discount that is switched off still shows up if a mode other than None remains,
            // for example "PD:PercentageAndAbsolute". In that case the comparison fails with the
            // leftover mode in plain view.
            if (!p_export) { return p_mode == DiscountExportMode.None ? null : p_code + ":" + p_mode; }
            // An exported discount with any mode other than PercentageAndAbsolute shows as
            // "code:mode", so only the mode the rows set gives the bare code.
            return p_mode == DiscountExportMode.PercentageAndAbsolute ? p_code : p_code + ":" + p_mode;
        }

        /// <summary>The requested date and its format read back from the project as stored, in any time zone.</summary>
        [Theory]
        [InlineData("w", "W", "America/New_York")]
        [InlineData("D", "D", "Asia/Tokyo")]
        [InlineData(null, "D", "UTC")]
        public void RequestedDateIsReadBackAsStored(string p_format, string p_expected, string p_zone)
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", p_zone);
            // ClearCachedData drops the cached local zone, so that TimeZoneInfo.Local is read
            // again after TZ changes.
            TimeZoneInfo.ClearCachedData();
            try
            {
                var app = new TestBasket().App;
                var data = new ExtProjData(app);
                tmpDateEntry date = data.General.Delivery.RequestedDate;
                // The time is 23:30, near the end of the day, so any shift of the value between
                // time zones would move it to another date. The expected value is the date alone,
                // at midnight.
                date.Value = new DateTime(2027, 3, 12, 23, 30, 0);
                // The expected values show the mapping: "w" reads back as "W", "D" as "D", and
                // null falls back to "D".
                date.FormatFromString(p_format);
                data.StoreInBskProjXml();

                date = new ExtProjData(app).General.Delivery.RequestedDate;
                // Date and format are joined into one string, so a failure shows both parts at
                // once.
                Assert.Equal(new DateTime(2027, 3, 12) + " " + p_expected, date.Value + " " + date.FormatToString());
                Assert.False(new ExtProjData(app).General.Delivery.RequestedDateIssue);
            }
            finally
            {
                // The restore runs in finally, so it happens even when an assertion fails. When TZ
                // was unset, zone is null, and SetEnvironmentVariable with null removes the
                // variable again.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        /// <summary>
        /// In week mode a week from 1 to 53 moves the date into that week; other input, or a year
        /// typed while the week box is empty, leaves it.
        /// </summary>
        [Theory]
        [InlineData(true, "10", null, 10)]
        [InlineData(true, "54", null, 2)]
        [InlineData(true, "x", null, 2)]
        [InlineData(true, "", "2028", 2)]
        [InlineData(false, "10", null, 2)]
        public void WeekInputMovesTheRequestedDate(bool p_weekly, string p_week, string p_year, int p_expected)
        {
            var mask = new DateMask();
            // 1 January 2027 is a Friday. Under FirstFourDayWeek with Monday as the first day,
            // week 1 is 4 to 10 January, so the starting date, 12 January, lies in week 2. Every
            // row that must leave the date alone expects 2.
            var entry = new tmpDateEntry { Export = true, Value = new DateTime(2027, 1, 12), DateFormat = p_weekly ? tmpDateEntry.Format.Week : tmpDateEntry.Format.Fixed };
            mask.SetData(entry);

            Ui.Get<TextBox>(mask, "txtBoxWeek").Text = p_week;
            // The year is typed only in the row where the week box is left empty. That row checks
            // that a year alone does not move the date.
            if (p_year != null) { Ui.Get<TextBox>(mask, "txtBoxYear").Text = p_year; }

            tmpDateEntry data = mask.GetData();
            // The week is computed with the same rule as the start-date example, so a 10 means
            // GetData moved the date into week 10.
            int week = System.Globalization.CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(data.Value, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            // The format is compared with the one set on entry, so reading the data back must not
            // change the mode.
            Assert.Equal(p_expected + " " + entry.DateFormat, week + " " + data.DateFormat);
        }
    }
}
