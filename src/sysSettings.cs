using System;
using System.Windows.Forms;
using SharedStructures.API;

namespace SharedStructures
{
    /// <summary>
    /// All system level variables should by typed here, and should be arranged by program required.
    /// This file has been re-written for VelveVel V14.2.1
    /// 
    /// Each EXEcutable file or Module should declare its own method for reading the database to this file.
    /// This file will save the settings back to the sysSettings table, but will provide single file access for all EXEs/Modules
    /// 
    /// *******************
    /// 
    /// Variables are declared in groups, and in alphabetical order, unless program name is assigned first.
    /// 
    /// DataBuilder        See Module For Descriptions of Variables Used
    /// Engineering        See Module For Descriptions of Variables Used
    ///     
    ///     
    ///     
    /// *******************
    /// </summary>
    public static class sysSettings
    {
        #region Variables

        /// <summary>
        /// Defaults that apply until a program loads the stored system settings.
        /// </summary>
        public static int vendorIntegration = 0;
        public static bool dataExport = false;
        public static bool siteLicense = false;
        public static bool reportDesigner = false;

        /// <summary>
        /// The version text shown by default until it is overwritten.
        /// </summary>
        public static string appVersion = "V2.0";

        /// <summary>
        /// Days Out Converions Storage Variables
        /// </summary>
        public static double frontEndDays = 0;
        public static double backEndDays = 0;
        public static double outsideServiceDays = 0;

        public static string logNamePrefix = "";
        public static int logCounter = 0;
        public static string logNamePostfix = "";

        /// <summary>
        /// Zero until loaded, so calculations must not rely on these before the settings are read.
        /// </summary>
        public static int workingHrsDay = 0;
        public static int workingDaysWeek = 0;

        /// <summary>
        /// Fixed at four entries; indexes 0 to 3.
        /// </summary>
        public static int[] reportProdHours = new int[4];

        //Pricing Decimal
        public static int pricingDecimals = 2;          //this is just postimages, area,volume etc
        public static int quoteDecimals = 2;
        /// <summary>
        /// The number of decimals for significant values, separate from the pricing and quote
        /// precisions.
        /// </summary>
        public static int significantDecimals = 4;

        //Standard Quantity
        public static int pricingQuantity = 4;

        //Material Charges
        /// <summary>
        /// Fixed at four material charge entries.
        /// </summary>
        public static string[] matCharge = new string[4];
        public static int displayLRQuantities = 0;

        //Costing Information
        /// <summary>
        /// Official Profit, Material, PartsPurchase and DirectBuys Markup
        /// </summary>
        public static int profit = 0;
        /// <summary>
        /// Markup values are whole numbers.
        /// </summary>
        public static int materialMarkup = 0;
        public static int purchasedPartMarkup = 0;
        public static int directBuyMarkup = 0;
        public static int SGAMarkup = 0;

        public static int pricingMethodID = 0;

        /// <summary>
        /// Material Scrap Options
        /// </summary>
        public static double materialScrap = 0;
        public static double scrapRecovery = 0;
        public static int applyLaborScrapToCosts = 0;
        public static int setLaborScrapToExtraMaterial = 0;

        /// <summary>
        /// used by RTClient2
        /// </summary>
        public static int stockShapeID = 0;
        public static int pricingUnitID = 0;

        /// <summary>
        /// used in MailCapture
        /// </summary>
        public static int emailSystemID = 0;
        public static string emailServerName = "";
        public static string emailServerUsername = "";
        public static string emailServerPassword = "";

        /// <summary>
        /// used in FormDesigner
        /// </summary>
        public static int formDesignerID = 0;

        #region Multi-Stage Program Markups
        /// <summary>
        /// Markup Flags for Use (or Non-) in Costing Process
        /// </summary>
        public static bool MarkupMaterial = true;
        /// <summary>
        /// Markup flags default to true, so each cost group is marked up unless a setting turns it
        /// off.
        /// </summary>
        public static bool MarkupEng = true;
        public static bool MarkupLabor = true;
        public static bool MarkupTooling = true;
        public static bool MarkupBuys = true;
        public static bool MarkupMfg = true;
        public static bool MarkupPur = true;
        public static bool MarkupStandards = true;
        public static bool MarkupCapital = true;
        public static bool MarkupOS = true;

        /// <summary>
        /// The same cost groups again, for the SGA markup.
        /// </summary>
        public static bool MarkupMaterial_SGA = true;
        public static bool MarkupEng_SGA = true;
        public static bool MarkupLabor_SGA = true;
        public static bool MarkupTooling_SGA = true;
        public static bool MarkupBuys_SGA = true;
        public static bool MarkupMfg_SGA = true;
        public static bool MarkupPur_SGA = true;
        public static bool MarkupStandards_SGA = true;
        public static bool MarkupCapital_SGA = true;
        public static bool MarkupOS_SGA = true;

        /// <summary>
        /// The same cost groups again, for the _Rep markup.
        /// </summary>
        public static bool MarkupMaterial_Rep = true;
        public static bool MarkupEng_Rep = true;
        public static bool MarkupLabor_Rep = true;
        public static bool MarkupTooling_Rep = true;
        public static bool MarkupBuys_Rep = true;
        public static bool MarkupMfg_Rep = true;
        public static bool MarkupPur_Rep = true;
        public static bool MarkupStandards_Rep = true;
        public static bool MarkupCapital_Rep = true;
        public static bool MarkupOS_Rep = true;
        #endregion

        #endregion
    }
}
