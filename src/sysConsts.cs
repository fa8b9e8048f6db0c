/*
 * Holds process-wide shared values: a filter string for file dialogs, integer codes for OEM, login
 * role and audio mode, and the single DbConnection that Database opens, fills from and closes.
 * When sqlConn's State is Closed, Database.openSQLConn replaces it with a new connection for the
 * configured database type, so the field is swapped out rather than reopened.
 */
using System;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace SharedStructures
{
    /// <summary>
    /// COM registration uses this fixed GUID with no generated class interface. Every member here
    /// is static, and COM exposes only instance members.
    /// </summary>
    [Guid("B349BF21-2ED1-4C41-924B-35B48F5E69C8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]

    /// <summary>
    /// Code used by application which are resused across a multitude of drastically
    /// different product systems are encompassed in this module.
    /// </summary>
    public class sysConsts
    {
        /// <summary>
        /// This public field is separate from Database's private sqlConnString, which the Database
        /// code reads and writes instead.
        /// </summary>
        public static string sqlConnString;

        /// <summary>
        /// supported extensions at time of last update 10/21/2019
        /// </summary>
        public const string supportedExtensions = "All Files|*.*" +    // 0-Default-All
        "|ASCIS File (SAT,SAB)|*.SAT;*.SAB" +     //1
        "|AutoCAD Files (DXF,DWG,IPT)|*.DXF;*.DWG;*.IPT" +      //2     
        "|CADkey File (CDL)|*.CDL" +      //3
        "|DCX File (DCX)|*.DCX" +     //4
        "|Standard Graphics (GIF, JPG, JPEG, BMP, PNG, TIF, TIFF)|*.GIF;*.JPG;*.JPEG;*.BMP;*.PNG;*.TIF;*.TIFF" +      //5
        "|IGES File (IGS, IGES)|*.IGS;*.IGES" +      //6
        "|Windows DIB File (DIB)|*.DIB" +      //7
        "|ParaSolid File (X_B,X_T,XMT_BIN,XMT_TXT)|*.X_B;*.X_T;*.XMT_BIN;*.XMT_TXT" +     //8
        "|Pegasus File (IMX, PIC)|*.IMX;*.PIC" +      //9
        "|Adobe Acrobat (PDF)|*.PDF" +     //10
        "|ProE File (PRT,XPR,ASM,XAS)|*.PRT;*.XPR;*.ASM;*.XAS" +     //11
        "|STEP File (STP,STEP)|*.STP;*.STEP" +     //12
        "|STL File (STL)|*.STL" +      //13
        "|Solid Edge File (PAR,ASM)|*.PAR;*.ASM" +      //14
        "|SolidWorks File (SLDPRT,SLDASM,SLDDRW)|*.SLDPRT;*.SLDASM;*.SLDDRW" +      //15
        "|TARGA File (TGA)|*.TGA" +      //16
        "|Teksoft ProCAM File (PRT,3D,PCII)|*.PRT;*.3D;*.PCII" +      //17
        "|VDA File (VDA,PRT)|*.VDA;*.PRT" +      //18
        "|VDAFS File (VDA)|*.VDA" +       //19
        "|VMRL File (WRL)|*.WRL" +       //20
        "|WSQ Fingerprint File (WSQ)|*.WSQ" +      //21
        "|Windows MetaFile (EMF,WMF)|*.EMF;*.WMF" +    //22
        "|ZSoft PC Paintbrush File (PCX)|*.PCX";   //23

        /// <summary>
        /// OEM identifier codes start at 0, the login role codes below start at 1, and the audio
        /// mode codes start at 0.
        /// </summary>
        public const int oem_Micro = 0;      //VelveVel
        public const int oem_BobCAD = 1;     //BobCAD-CAM
        public const int oem_TekSoft = 2;     //TekSoft, Universal PubPost
        public const int loginType_Administrative = 1;         //ROLE
        public const int loginType_Engineering = 2;        //ROLE
        public const int audioMode_Disabled = 0;
        public const int audioMode_System = 1;
        public const int audioMode_Wave = 2;

        public static string sqlDBServer = "";

        /// <summary>
        /// Starts as an empty, closed OleDbConnection, so the first State check in
        /// Database.openSQLConn finds it Closed and creates a real connection.
        /// </summary>
        public static DbConnection sqlConn = new OleDbConnection();
    }
}
