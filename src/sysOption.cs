using System.Drawing;

namespace SharedStructures
{
    /// <summary>
    /// This file is where parameters from the OEM encryption file are stored when the system is
    /// read in.
    /// 
    /// These parameters are parameters for licensing options (security) and are stored in these
    /// variables.
    /// 
    /// </summary>
    public class sysOption
    {
        /// <summary>
        /// Process-wide licence state, filled when the licence file is read. Everything is static,
        /// so every program in the process shares the same values.
        /// </summary>
        public static System.Exception exception;        //exception for license error handling
        public static Icon oemIcon;
        public static Image oemLogo;

        //These variables are used in the licensing process to determine which OEM instance of
        //VelveVel is to be used.

        public static long exp = 0;                         //6 months after eSoft - ReadOnly - eSoft - Permanent
        /// <summary>
        /// Holds the encrypted licence text.
        /// </summary>
        public static string encLicense = "";               //Encrypted Key For Everything
        /// <summary>
        /// Stored as a number; zero means not yet loaded.
        /// </summary>
        public static long generationDate = 0;              //License Generation Date

        /// <summary>
        /// The OEM code; zero and above are accepted. Compare it with the oem_ constants in
        /// sysConsts.
        /// </summary>
        public static int oemID = 0;                        //OEM ID  - Now accepts 0 and Greater
        /// <summary>
        /// User counts stay zero until a licence is read.
        /// </summary>
        public static int eUsers = 0;                      //Engineer User Count                                                                

        public static int cUsers = 0;                      //control users count

        public static string oemTitle = "";                 //OEM Title - Used Internallly
        public static string oemKeyList = "";               //VelveVel OEMs

        //These variables contain information that uniquely identifies the customer of the OEM
        public static string customerID = "";
        public static string customerName = "";
        public static string customerAddress1 = "";
        public static string customerAddress2 = "";
        public static string customerAddress3 = "";
        public static string customerCity = "";
        public static string customerState = "";
        public static string customerZip = "";
        public static string customerPhone = "";
        public static string customerFax = "";
        public static string customerWebsite = "";
        public static string email = "";
        public static string companyName = "";

        /// <summary>
        /// The machine identifier the licence file is tied to.
        /// </summary>
        public static string macAddress = "";                //mac address of machien for licence file

        /// <summary>
        /// Core features default to on, while import/export and network licensing default to off.
        /// </summary>
        public static bool mainSystem = true;               //Main system Boolean Flag
        public static bool singleBOM = true;                 //Single BOM Boolean Flag
        public static bool multiBOM = true;                  //Multi BOM Boolean Flag
        public static bool matLib = true;                    //Material Library - Flag
        public static bool customReports = true;             //Custom Reporting - Flag
        /// <summary>
        /// The module flags below default to false, so a module stays unavailable unless the
        /// licence enables it.
        /// </summary>
        public static bool importExport = false;              //Import / Export - Flag
        public static bool networkLicense = false;            //Network License - Flag
        //If the installer forgets to add in the 'purchased modules' into the config file, the module should not function.
        public static bool Acme = false;                        //Acme
        public static bool Boring = false;                      //Boring
        public static bool BoringBar = false;                   //Boring Bar
        public static bool Bridgeport = false;                  //Bridgeport
        public static bool Broaching = false;                   //Broaching
        public static bool BrowneAndSharpe = false;             //Browne &Sharpe
        public static bool CenterlessGrind = false;             //Centerless Grind
        public static bool CNCTurning = false;                  //Swiss CNC  
        public static bool Conomatic = false;                   //Conomatic
        public static bool CylindricalGrind = false;            //Cylindrical Grind
        public static bool Davenport = false;                   //Davenport
        public static bool DrillPress = false;                  //Drill Press
        public static bool EDM = false;                         //EDM
        public static bool Excel = false;                       //Excel
        public static bool GearHobbing = false;                 //Gear Hobbing
        public static bool GearShaping = false;                 //Gear Shaping
        public static bool GearShaving = false;                 //Gear Shaving
        public static bool Gildemeister = false;                //Gildemeister
        public static bool Greenlee = false;                    //Greenlee
        public static bool GunDrill = false;                    //Gun Drill
        public static bool HandFab = false;                     //Hand Fab
        public static bool Hardinge = false;                    //Hardinge
        public static bool Honing = false;                      //Honing
        public static bool IndexGB = false;                    //Index G&B
        public static bool IndexMS = false;                    //Index M&S
        public static bool Inspection = false;                  //Inspection
        public static bool JumpShear = false;                   //Jump Shear
        public static bool Lap = false;							//Lap
        public static bool Laser = false;                       //Laser
        public static bool MachiningCenter = false;             //Machining Center
        public static bool ManualLathe = false;                 //Manual Lathe
        public static bool NewBritain = false;                  //New Britain
        public static bool Nibbling = false;                    //Nibbling
        public static bool Oxyfuel = false;                     //Oxyfuel
        public static bool Painting = false;                    //Painting
        public static bool Plasma = false;                      //Plasma
        public static bool PowerShear = false;                  //Power Shear
        public static bool PressBrake = false;                  //Press Brake
        public static bool PunchPressPrimary = false;           //Punch Press Primary
        public static bool PunchPressSecondary = false;         //Punch Press Secondary
        public static bool ReciprocalGrind = false;             //Reciprocal Grinding
        public static bool RotaryGrind = false;                 //RotaryGrind
        public static bool RotaryTransfer = false;              //RotaryTransfer
        public static bool Sawing = false;                      //Sawing
        public static bool SingleStationPunch = false;          //Single Station Punch
        public static bool Spreadsheet = false;                 //Spreadsheet
        public static bool Stamping = false;                    //Stamping
        public static bool Standards = false;                   //Standards
        public static bool Straightening = false;               //Straightening
        public static bool SwissCAM = false;                  //Swiss CAM
        public static bool SwissCNC = false;                    //Swiss CNC
        public static bool ThreadTap = false;                   //Thread Mill /Tap
        public static bool Tornsas = false;                 //Tornos CNC
        public static bool TurretPunch = false;                 //Turret Punch
        public static bool TurretPunchLaser = false;            //Turret Punch Laser
        public static bool TurretPunchPlasma = false;           //Turret Punch Plasma
        public static bool UniversalMill = false;               //Universal Mill
        public static bool WarnerSwasey = false;                //Warner & Swasey
        public static bool Waterjet = false;                    //Waterjet
        public static bool Welding = false;                     //Welding
        public static bool Wickman = false;                     //Wickman

        /// <summary>
        /// The OEM-specific module flags also default to off.
        /// </summary>
        public static bool bobMill = false;                     //BobCad-CAM Mill
        public static bool bobLathe = false;                    //BobCad-CAM Lathe
        public static bool bobTM = false;                       //BobCad-CAM Turn/Mill

        /// <summary>
        /// erp integrations - disable by default
        /// </summary>
        public static bool iNone = true;
        /// <summary>
        /// The ERP integrations default to off, with iNone set to true to mean no integration.
        /// </summary>
        public static bool iE2 = false;
        public static bool iEstiTrack = false;
        public static bool iGlobalShop = false;
        public static bool iJobBOSS = false;
        public static bool iM1 = false;
        public static bool iRealTrac = false;
        public static bool iVistaVantage = false;
        public static bool iVisualMfg = false;
        
            /// <summary>
        /// erp accounting integrations - disable by default
        /// </summary>
        public static bool iProfitKey = false;
        /// <summary>
        /// The accounting integrations default to off. The QuickBooks file path, item fields and
        /// open mode stay empty or zero until configured.
        /// </summary>
        public static bool iQuickBooks = false;
        public static string iQuickBooksFilePath = "";
        public static int iQuickBooksOpenMode = 0;
        public static string iQuickBooksItemName = "";
        public static string iQuickBooksItemID = "";
    }
}
