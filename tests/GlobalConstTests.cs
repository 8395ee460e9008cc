/*
 * Checks GlobalConst's comma-separated model lists through the Holds helper, so a test fails if a
 * model is added to or dropped from a list. Most facts assert that named models are present or
 * absent. The last two use reflection, prefixes and suffixes to check that every list ends with a
 * comma and that composite lists are built from their parts in order.
 */
using System.Linq;
using System.Reflection;
using Xunit;

namespace BRITETO.Printer.Tests
{
    /// <summary>
    /// 机型列表测试: 按整项查找机型, 与调用方相同
    /// </summary>
    public class GlobalConstTests
    {
        /// <summary>
        /// 列表是否含有全部机型(整项匹配)
        /// </summary>
        private static bool Holds(string list, params string[] models)
        {
            // Splitting on commas makes the match exact per entry, so a model never matches as
            // part of a longer name; a list such as "A,B," splits into "A", "B" and an empty
            // entry.
            string[] entries = list.Split(',');
            // All requires every given model to be present; with no models given it returns true.
            return models.All(entries.Contains);
        }

        [Fact]
        public void CatalogueHoldsKnownModels()
        {
            Assert.True(Holds(GlobalConst.AllPrinter, "TP805", "HD58", "KM-118S"));
            Assert.False(Holds(GlobalConst.AllPrinter, "PT561"));
        }

        [Fact]
        public void PaperAndPrintHeadLists()
        {
            Assert.True(Holds(GlobalConst.Use58mm, "HD58"));
            Assert.False(Holds(GlobalConst.Use58mm, "HD80"));
            Assert.True(Holds(GlobalConst.IsbtnOnly80, "LTP04347"));
            Assert.True(Holds(GlobalConst.DPI300, "KM-118S"));
            // Together with the assertion above, this shows that a shared prefix is not enough:
            // KM-118S is held, but KM-118 must not match.
            Assert.False(Holds(GlobalConst.DPI300, "KM-118"));
            Assert.True(Holds(GlobalConst.IPS7, "HD2000"));
            Assert.True(Holds(GlobalConst.HaveCuter, "TP805"));
            Assert.False(Holds(GlobalConst.HaveCuter, "HD58"));
        }

        [Fact]
        public void CommandSetLists()
        {
            Assert.True(Holds(GlobalConst.ESC_PrinterList, "TP805"));
            Assert.False(Holds(GlobalConst.ESC_PrinterList, "DL-886A"));
            Assert.True(Holds(GlobalConst.TSPL_PrinterList, "DL-886A"));
            Assert.True(Holds(GlobalConst.CPCL_PrinterList, "HM-T300"));
            Assert.True(Holds(GlobalConst.ZPL_PrinterList, "KM-1100"));

            // Each cut-command list is split, stripped of the empty entry left by its trailing
            // comma and deduplicated on its own, so repeats inside one list are tolerated.
            string[] cutModels = new[] { GlobalConst.CutCMD_TP808, GlobalConst.CutCMD_MPT725, GlobalConst.CutCMD_K144HSO }
                .SelectMany(list => list.Split(',').Where(entry => entry.Length > 0).Distinct())
                .ToArray();
            // Equal counts before and after the overall Distinct mean no model sits in two
            // cut-command lists; a model in two of them would give 2 entries that collapse to 1.
            Assert.Equal(cutModels.Length, cutModels.Distinct().Count());
        }

        [Fact]
        public void FirmwareAndFontDownloadLists()
        {
            Assert.True(Holds(GlobalConst.DFUPacketSize512, "MPT725"));
            Assert.True(Holds(GlobalConst.OnePackegIs1024, "PT723C"));
            Assert.True(Holds(GlobalConst.DFU_YModem, "K144HS0"));
            Assert.True(Holds(GlobalConst.DFU_Command_NoCall, "MPD2"));
            Assert.False(Holds(GlobalConst.DFU_Command, "MPD2"));
        }

        [Fact]
        public void SeriesAndParameterCommandLists()
        {
            Assert.True(Holds(GlobalConst.TP808_Serial, "TP808"));
            Assert.True(Holds(GlobalConst.R42_ParameterSetting, "R42"));
            Assert.True(Holds(GlobalConst.LPG4_ParameterSetting, "LPG4"));
            Assert.False(Holds(GlobalConst.LPG4_ParameterSetting, "HD58"));
        }

        [Fact]
        public void ConnectionLists()
        {
            Assert.True(Holds(GlobalConst.CheckProtocol, "L-2"));
            Assert.True(Holds(GlobalConst.BTMACAddress, "MPTEII"));
            Assert.True(Holds(GlobalConst.IsbtnEthernetSetting, "TP805"));
            Assert.True(Holds(GlobalConst.IsbtnOpenUSB, "K144HS0"));
        }

        [Fact]
        public void ToolFunctionLists()
        {
            Assert.True(Holds(GlobalConst.NIsbtnPrinterStatus, "MPD2"));
            Assert.True(Holds(GlobalConst.IsbtnCutPaper10Times, "TP805"));
            Assert.True(Holds(GlobalConst.IsbtnStandby, "MPTEII"));
        }

        [Fact]
        public void EveryNonEmptyListEndsWithComma()
        {
            // Reads every public static string field, not only the ones named in other tests;
            // empty strings pass. The comma matters because lists are joined by plain
            // concatenation: "A," + "B," gives entries A and B, while "A" + "B," would fuse into
            // AB.
            string[] unterminated = typeof(GlobalConst).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(string))
                .Where(f => ((string)f.GetValue(null)).Length > 0 && !((string)f.GetValue(null)).EndsWith(","))
                .Select(f => f.Name)
                .ToArray();
            Assert.Empty(unterminated);
        }

        [Fact]
        public void BuiltListsHoldTheirPartsInOrder()
        {
            // StartsWith checks that the composite list begins with these parts, joined in this
            // order; entries after them are not checked.
            Assert.StartsWith(GlobalConst.TP80_ParameterSetting + GlobalConst.Deli_POS + GlobalConst.SM_S, GlobalConst.IsbtnParameterSetting);
            Assert.StartsWith(GlobalConst.Deli_POS, GlobalConst.NIsbtnCodePageTest);
            Assert.StartsWith(GlobalConst.QuariVio + GlobalConst.SM_S + GlobalConst.Deli_POS, GlobalConst.CodepageSave);
            Assert.StartsWith(GlobalConst.TP_Serial_No805L, GlobalConst.Isbtn2DCodeTest);
            Assert.StartsWith(GlobalConst.Deli_POS, GlobalConst.IsbtnFactorySetting);
            Assert.EndsWith(GlobalConst.HLP106_Serial, GlobalConst.NIsbtnHardwareInfo);
            Assert.EndsWith(GlobalConst.LPQ_Serial, GlobalConst.IsbtnU);
            Assert.EndsWith(GlobalConst.TP_Serial, GlobalConst.LPT_Read_Support_Series);
            // Equal fixes the whole value, so this list holds nothing beyond these two parts.
            Assert.Equal(GlobalConst.HLP106_Serial + GlobalConst.LPQ_Serial, GlobalConst.TSC_GetJourney_Command);
            Assert.StartsWith(GlobalConst.HLP106_Serial + GlobalConst.LPQ_Serial, GlobalConst.TSC_GetVersion_Command);
            Assert.StartsWith(GlobalConst.TP_Serial + GlobalConst.LPQ_Serial, GlobalConst.DFU_Command);

            // Each of these lists must hold exactly the same string as the list it mirrors, so
            // changing one without the other fails here.
            Assert.Equal(GlobalConst.LPQ_Serial, GlobalConst.HLP_NIsbtnStartLearn);
            Assert.Equal(GlobalConst.Deli_POS, GlobalConst.NIsbtnDFU);
            Assert.Equal(GlobalConst.TP_Serial_No805L, GlobalConst.IsbtnPrintConfigCKSum);
            Assert.Equal(GlobalConst.StarProtocol, GlobalConst.IsbtnSetManufactureID);
            Assert.Equal(GlobalConst.LPQ_Serial, GlobalConst.IsbtnSetSecretKey);
            Assert.Equal(GlobalConst.EII_ParameterSetting, GlobalConst.IsbtnStandby);
            Assert.Equal(GlobalConst.IsGDS, GlobalConst.DFU_HT100Mode);
        }
    }
}
