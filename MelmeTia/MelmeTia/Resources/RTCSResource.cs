/*
 * Supplies localized interface text by loading a per-language resource assembly from a lang folder
 * under the application's base directory and reading string properties from one type inside it by
 * reflection. IsResourceLibraryExist probes up to three language folders, selected by
 * GetSwCurLanguage codes 0, 1 and 2. It warns by message box when it has to fall back, then loads
 * the library. LoadResource also loads the library lazily on first use, without any message. The
 * loaded assembly and the position of the type named like rtresources are held in static fields
 * shared by every caller, and the many static properties below each hand a fixed key to
 * LoadResource.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Windows;
using MelmeTia.Utility;

namespace MelmeTia.Resources
{
    /// <summary>
    /// Holds only static members, so the assembly kept in m_ResLib is shared process-wide. That
    /// field starts null and is assigned only inside LoadResourceLibrary. Nothing in the class sets
    /// it back to null, so once a library is loaded, later language changes are not picked up by
    /// this class.
    /// </summary>
    public class RTCSResource
    {
        ///<summary>
        /// Resource of RLM 
        ///</summary>
        //************************************************************************* 
        // Description: Resource library can be get by this function. 
        // Parameter: 
        //    OUT: strCurLan  (string format, the currentlanguage folder name) 
        // Returns:  
        // (string format, the full path of resource library)
        //************************************************************************* 

        private static Assembly m_ResLib = null;

        /// <summary>
        /// Matched case-insensitively against Type.Name, the short name without namespace, in
        /// SetResourceDLLIndex. It names a type inside the library, not the file; the file name is
        /// fixed separately in GetResourceLibPath.
        /// </summary>
        private static string ResourceDLLName = "rtresources";
        /// <summary>
        /// Position of the matching type in the array returned by GetTypes, or -1 while no type has
        /// matched; LoadResource returns an empty string for every key while it stays -1.
        /// </summary>
        private static int ResourceDLLIndex = -1;
        public static bool s_bNeedShowConfirmMsg = true;

        /// <summary>
        /// Builds the candidate library path for one language code; callers pass 0, then 1, then 2
        /// as fallbacks. strCurLan is assigned before the path is built, so the caller learns the
        /// folder name even when the file turns out to be absent.
        /// </summary>
        public static string GetResourceLibPath(int getInstalledLanguage, ref string strCurLan)
        {
            // The meaning of getInstalledLanguage is left entirely to GetSwCurLanguage; this
            // method only forwards it and reuses the returned folder name.
            strCurLan = SWApiUtility.GetSwCurLanguage(getInstalledLanguage);

            // Plain concatenation relies on BaseDirectory ending with a separator, as AppDomain
            // normally supplies it. For a base of C:\Tools\ and a folder name german, this yields
            // C:\Tools\lang\german\RTCSResourcesLib.dll.
            string strRes = System.AppDomain.CurrentDomain.BaseDirectory + @"lang\" + strCurLan + @"\RTCSResourcesLib.dll";
            return strRes;
        }

        /// <summary>
        /// Returns false only after all three candidate files are missing, and after showing a
        /// message box with the last path tried. Otherwise it returns true, even when the following
        /// load attempt fails, since that result is not checked here.
        /// </summary>
        public static bool IsResourceLibraryExist()
        {
            //Returns true if the set resource library is present ,false otherwise 
            string strCurLan = "";
            // The first probe uses code 0; strCurLan keeps this folder name, and both fallback
            // messages below quote it rather than the folder actually found.
            string strResLib = GetResourceLibPath(0, ref strCurLan);//Check if the specified language folder exist first
            if (!File.Exists(strResLib))
            {
                string strCurLan1 = "";
                // Reached only when the code-0 file is absent; strCurLan1 receives the fallback
                // folder name but is not used in the message.
                strResLib = GetResourceLibPath(1, ref strCurLan1);//Check if the default language folder exist
                if (!File.Exists(strResLib))
                {
                    string strCurLan2 = "";
                    // Last candidate, tried only when codes 0 and 1 both have no file; strResLib
                    // now holds this path, so the failure message names it.
                    strResLib = GetResourceLibPath(2, ref strCurLan2);//Check if the english language folder exist
                    if (!File.Exists(strResLib))
                    {
                        // The message box blocks until dismissed, and the method then reports
                        // failure without attempting any load.
                        System.Windows.MessageBox.Show(strResLib + " has not been found.");
                        return false;
                    }
                    else
                    {
                        // Upper-cases the originally requested folder name for display, for
                        // example german becomes GERMAN, using invariant-culture rules.
                        strCurLan = strCurLan.ToUpperInvariant();
                        System.Windows.MessageBox.Show(strCurLan + " language resource are not available. Routing Library Manager will be launched in default english language.", "Routing Library Manager");
                    }
                }
                else
                {
                    // Same display conversion as in the branch above, used when the code-1 folder
                    // satisfied the probe instead of code 2.
                    strCurLan = strCurLan.ToUpperInvariant();
                    System.Windows.MessageBox.Show(strCurLan + " language resource are not available. Routing Library Manager will be launched in default OS language.", "Routing Library Manager");
                }
            }

            // strError receives the load failure text but is discarded. A failed load leaves
            // m_ResLib null, so a later LoadResource call tries again.
            string strError = "";
            // The load repeats its own 0, 1, 2 sequence with Assembly.LoadFrom rather than reusing
            // the path found by File.Exists above. If m_ResLib is already set, it returns
            // immediately without reloading.
            LoadResourceLibrary(out strError);
 
            return true;
        }

        /// <summary>
        /// Tries codes 0, 1 and 2 in nested catch blocks and stops at the first path whose load and
        /// type scan both succeed. It returns true at once when an assembly is already held. It
        /// returns false with an error message only when all three attempts throw.
        /// </summary>
        private static bool LoadResourceLibrary(out string strError)
        {
            // Cleared first so callers see an empty message on every success path, including the
            // already-loaded case.
            strError = "";
            string strCurLan = "";
            // The guard makes loading happen once per process; later calls are cheap and leave the
            // existing index untouched.
            if (null == m_ResLib)
            {
                try
                {
                    // LoadFrom throws when the file is missing or is not a valid assembly.
                    // SetResourceDLLIndex runs inside the same try, so an exception while listing
                    // types also moves on to the next language, with m_ResLib still holding the
                    // assembly just loaded.
                    m_ResLib = Assembly.LoadFrom(GetResourceLibPath(0, ref strCurLan));
                    SetResourceDLLIndex();
                }
                catch (Exception exp)
                {
                    try
                    {
                        // Second attempt, entered only after the code-0 load or scan threw;
                        // strCurLan is overwritten with this folder name.
                        m_ResLib = Assembly.LoadFrom(GetResourceLibPath(1, ref strCurLan));
                        SetResourceDLLIndex();
                    }
                    catch (Exception)
                    {
                        try
                        {
                            // Third and final attempt; an exception here ends the fallback chain.
                            m_ResLib = Assembly.LoadFrom(GetResourceLibPath(2, ref strCurLan));//load the resources of english language
                            SetResourceDLLIndex();
                        }
                        catch (Exception)
                        {
                            // exp is the exception from the first, code-0 attempt, so the reported
                            // text describes the requested language's failure, not the later ones.
                            strError = exp.Message;
                            // m_ResLib may be non-null here if a LoadFrom succeeded but its type
                            // scan threw. In that case, the null check in LoadResource will not
                            // trigger another load.
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Set the resource DLL index
        /// </summary>
        private static void SetResourceDLLIndex()
        {
            // GetTypes can throw when some types in the library fail to load; that exception
            // propagates to the try in LoadResourceLibrary and triggers the next fallback.
            List<Type> allTypes = new List<Type>(m_ResLib.GetTypes());
            // A linear scan over the type list; the list copy only serves the indexed loop and is
            // not kept.
            for (int i = 0; i < allTypes.Count; i++)
            {
                Type type = allTypes[i];
                // Passing true ignores case, so a type named RTResources or RTRESOURCES matches
                // the lowercase ResourceDLLName.
                if (string.Compare(type.Name, ResourceDLLName, true) == 0)
                {
                    // The first match wins because of the break. With no match, ResourceDLLIndex
                    // keeps its earlier value, which is -1 unless an earlier scan had set it.
                    ResourceDLLIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns -1 before a successful scan or when the library holds no matching type.
        /// </summary>
        public static int GetResourceDLLIndex()
        {
            return ResourceDLLIndex;
        }

        /// <summary>
        /// Provides the way to call the resource by the strKey
        /// </summary>
        /// <param name="strResource"></param>
        /// <returns></returns>
        public static string LoadResource(string strResource)
        {
            // Looks up a key as a public property name on the located resource type and returns
            // its value. Failures give an empty string, and a failed library load gives the load
            // error text instead of a label. strError serves both as the error holder and as the
            // result.
            string strError = "";
            try
            {
                // A first call made before IsResourceLibraryExist loads the library here,
                // silently: no fallback message boxes are shown on this path.
                if (null == m_ResLib)
                {
                    if (!LoadResourceLibrary(out strError))
                    {
                        // Returns the exception message from LoadResourceLibrary as if it were the
                        // requested text, so the interface shows that message in place of the
                        // label.
                        return strError;
                    }
                }

                // With no matching type, the key is not looked up, and the empty string set at the
                // start is returned.
                if (-1 != ResourceDLLIndex)
                {
                    // GetTypes is called again on every lookup, and the stored index is applied to
                    // that fresh array. This relies on the library listing its types in the same
                    // order each time. GetProperty matches the key case-sensitively among public
                    // members.
                    PropertyInfo prop = m_ResLib.GetTypes()[ResourceDLLIndex].GetProperty(strResource);
                    if (null != prop)
                    {
                        // For a static property the target argument is ignored. For an instance
                        // property the call throws, and the empty catch below turns that into an
                        // empty result.
                        object val = prop.GetValue(m_ResLib, null);
                        if (null != val)
                        {
                            // The as-cast gives null for a non-string value, so a non-string
                            // property makes this method return null rather than an empty string.
                            strError = val as string;
                        }
                    }
                }
            }
            catch
            {
            }
            // Any exception inside the try is swallowed, so callers never see a reflection error;
            // they get whatever strError held when the exception occurred.
            return strError;
        }

        /// <summary>
        /// Returns null until a load has succeeded; callers that read resources from the assembly
        /// directly must check for that.
        /// </summary>
        public static Assembly GetResourceAssembly()
        {
            return m_ResLib;
        }

        #region Property

        //MessageBox MESSAGE Entries

        /// <summary>
        /// Load Default Menus
        /// </summary>
        public static string CMM_String_LoadDefault
        {
            // Reads the key CMM_String_LoadDefault through LoadResource on every get. The text is
            // not cached here, so each read repeats the reflection lookup.
            get { return RTCSResource.LoadResource("CMM_String_LoadDefault"); }
        }

        /// <summary>
        /// Load Set Menus
        /// </summary>
        public static string CMM_String_LoadSet
        {
            // The key equals the property name, and GetProperty matches it case-sensitively, so
            // the resource type needs a public property spelled exactly CMM_String_LoadSet.
            get { return RTCSResource.LoadResource("CMM_String_LoadSet"); }
        }

        /// <summary>
        /// Save Set Menus
        /// </summary>
        public static string CMM_String_SaveSet
        {
            // If the resource type lacks CMM_String_SaveSet, GetProperty returns null and this
            // getter yields an empty string instead of throwing.
            get { return RTCSResource.LoadResource("CMM_String_SaveSet"); }
        }

        //Prompt Message and File Filter 
        /// <summary>
        /// FileBrowser Title - Set RouteLib File Dialog
        /// </summary>
        public static string RTOP_RTFILE_SetFile
        {
            // When every load attempt failed, this returns the first attempt's exception message
            // in place of the dialog title.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_SetFile"); }
        }

        /// <summary>
        /// Filefilter Covering Library or FileBrowser Title - Covering Library File
        /// </summary>
        public static string RTOP_RTFILE_CoveLib
        {
            // Whether the result serves as a file filter or as a dialog title is up to the caller;
            // the getter returns the resource value unchanged.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_CoveLib"); }
        }

        /// <summary>
        /// Filefilter Standard Cable or FileBrowser Title - Standard Cable File 
        /// </summary>
        public static string RTOP_RTFILE_StdCable
        {
            // No file pattern is appended here; whatever filter syntax the caller needs must
            // already be inside the resource text for RTOP_RTFILE_StdCable.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_StdCable"); }
        }

        /// <summary>
        /// Filefilter Components Library or FileBrowser Title - Components Library File 
        /// </summary>
        public static string RTOP_RTFILE_ComLib
        {
            // Renaming this property would not change the lookup, because the key is the literal
            // string RTOP_RTFILE_ComLib and not derived from the member name.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_ComLib"); }
        }

        /// <summary>
        /// Filefilter Cable Library or FileBrowser Title - Cable Library File 
        /// </summary>
        public static string RTOP_RTFILE_CableWire

        {
            // The blank line before the brace does not matter to the compiler; the getter is the
            // same single LoadResource call as its neighbours.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_CableWire"); }
        }

        /// <summary>
        /// Filefilter Electrical Covering Library or FileBrowser Title -Electrical Covering Library 
        /// </summary>
        public static string RTOP_RTFILE_ElecCable
        {
            // A first read of this property, before any explicit load, triggers the lazy load in
            // LoadResource, which picks the first of codes 0, 1 and 2 that loads.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_ElecCable"); }
        }

        /// <summary>
        /// Filefilter Standard Tube or FileBrowser Title -Standard Tube 
        /// </summary>
        public static string RTOP_RTFILE_StdTube
        {
            // The language of the returned text is fixed by whichever library was loaded first in
            // the process, since m_ResLib is not replaced later.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_StdTube"); }
        }

        /// <summary>
        /// Filefilter All Files(*.*) 
        /// </summary>
        public static string RTOP_RTFILE_PIPETUBE
        {
            // The returned text comes from the key RTOP_RTFILE_PIPETUBE, whatever the summary
            // above says; the content lives in the resource library.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_PIPETUBE"); }
        }

        /// <summary>
        /// Filefilter RouteTemplate File(*.xls) 
        /// </summary>
        public static string RTOP_RTFILE_RTTemplate
        {
            // Returns null rather than an empty string if the library defines
            // RTOP_RTFILE_RTTemplate with a non-string type, because of the as-cast in
            // LoadResource.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_RTTemplate"); }
        }

        /// <summary>
        /// Filefilter RouteLibrary File(*.gdb) 
        /// </summary>
        public static string RTOP_RTFILE_RTLib
        {
            // The resource lookup for RTOP_RTFILE_RTLib goes through the type found by
            // SetResourceDLLIndex; with no such type, the result is an empty string.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_RTLib"); }
        }

        /// <summary>
        /// Next 
        /// </summary>
        public static string CMM_String_MoveNext
        {
            // Wizard navigation text; an empty result from a missing key leaves a button without a
            // caption rather than raising an error.
            get { return RTCSResource.LoadResource("CMM_String_MoveNext"); }
        }

        /// <summary>
        /// Finish 
        /// </summary>
        public static string CMM_String_Finish
        {
            // Each get repeats GetTypes and GetProperty on the resource library, so callers that
            // read this in a loop pay that cost on every iteration.
            get { return RTCSResource.LoadResource("CMM_String_Finish"); }
        }

        /// <summary>
        /// Back 
        /// </summary>
        public static string CMM_String_MovePrevious
        {
            // Key CMM_String_MovePrevious must exist as a public property on the resource type; a
            // private or misspelled one is not found, and an empty string results.
            get { return RTCSResource.LoadResource("CMM_String_MovePrevious"); }
        }

        /// <summary>
        /// Cancel 
        /// </summary>
        public static string CMM_String_Cancel
        {
            // The text returned depends on the library loaded at first use; if that load failed,
            // the load error message is returned instead.
            get { return RTCSResource.LoadResource("CMM_String_Cancel"); }
        }

        /// <summary>
        /// Help 
        /// </summary>
        public static string CMM_String_Help
        {
            // The lookup cannot throw to the caller: any reflection error is swallowed inside
            // LoadResource.
            get { return RTCSResource.LoadResource("CMM_String_Help"); }
        }

        /// <summary>
        /// Confirm Route Type:
        /// </summary>
        public static string RTCW_RouteType_Caption
        {
            // Caption text ending in a colon in the summary is stored that way in the resource;
            // the getter adds no punctuation.
            get { return RTCSResource.LoadResource("RTCW_RouteType_Caption"); }
        }

        /// <summary>
        /// Confirm Component Type:
        /// </summary>
        public static string RTCW_CmptType_Caption
        {
            // Shares its lookup path with RTCW_RouteType_Caption but reads its own key, so the two
            // captions can be translated independently.
            get { return RTCSResource.LoadResource("RTCW_CmptType_Caption"); }
        }

        /// <summary>
        /// What do you want to do?
        /// </summary>
        public static string RTCW_WhatWant
        {
            // A missing key yields an empty string, so the label simply shows nothing while the
            // rest of the page still works.
            get { return RTCSResource.LoadResource("RTCW_WhatWant"); }
        }

        /// <summary>
        /// Browse         
        /// </summary>
        public static string CMM_String_Browse
        {
            // The same reflection lookup as the other getters; key CMM_String_Browse is passed
            // verbatim, with no prefix or language suffix added.
            get { return RTCSResource.LoadResource("CMM_String_Browse"); }
        }

        /// <summary>
        /// PIPING COMPONENT LIST:      
        /// </summary>
        public static string CLIB_String_ComponentList
        {
            // Returns the text exactly as stored, including any capitals or trailing colon the
            // resource contains.
            get { return RTCSResource.LoadResource("CLIB_String_ComponentList"); }
        }

        /// <summary>
        /// (Three Point)
        /// </summary>
        public static string CMM_String_ThreePoint
        {
            // The key CMM_String_ThreePoint is looked up on the resource type each time; no value
            // is stored on this class.
            get { return RTCSResource.LoadResource("CMM_String_ThreePoint"); }
        }

        //COLUMN HEADER NAME

        /// <summary>
        /// ID
        /// </summary>
        public static string CLIB_Column_ID
        {
            // Column header text; the column itself is defined by callers, and this property
            // supplies only the localized caption.
            get { return RTCSResource.LoadResource("CLIB_Column_ID"); }
        }

#pragma warning disable 1591

        /// <summary>
        /// Component Name
        /// </summary>
        public static string CLIB_Column_CompName
        {
            get { return RTCSResource.LoadResource("CLIB_Column_CompName"); }
        }

        /// <summary>
        /// SWDoc Name
        /// </summary>
        public static string CLIB_Column_SWDocName
        {
            // A missing key gives an empty header, so the grid column still exists but shows no
            // title.
            get { return RTCSResource.LoadResource("CLIB_Column_SWDocName"); }
        }

        /// <summary>
        /// Config
        /// </summary>
        public static string CLIB_Column_Config
        {
            // The summary shows only the text used by one language; other language libraries
            // provide their own value under the same key.
            get { return RTCSResource.LoadResource("CLIB_Column_Config"); }
        }

        /// <summary>
        /// Description
        /// </summary>
        public static string CLIB_Column_Description
        {
            // Shares nothing with CMM_Setting_Description or CVLW_Column_Description: each reads a
            // separate key, even where the summaries match.
            get { return RTCSResource.LoadResource("CLIB_Column_Description"); }
        }

        /// <summary>
        /// Pins
        /// </summary>
        public static string CLIB_Column_Pins
        {
            // The text for Pins comes from key CLIB_Column_Pins; the related
            // CLIB_Column_Pins_Plugs and similar keys further down are separate entries.
            get { return RTCSResource.LoadResource("CLIB_Column_Pins"); }
        }
        /// <summary>
        /// Terminals
        /// </summary>
        public static string CLIB_Column_Terminals
        {
            // Reads CLIB_Column_Terminals; the singular CLIB_Column_Terminal further down is a
            // different key and may hold different text.
            get { return RTCSResource.LoadResource("CLIB_Column_Terminals"); }
        }
        /// <summary>
        /// Gauge
        /// </summary>
        public static string CLIB_Column_Gauge
        {
            // The lookup is case-sensitive, so a resource property named clib_column_gauge would
            // not satisfy this key.
            get { return RTCSResource.LoadResource("CLIB_Column_Gauge"); }
        }
        /// <summary>
        /// Plug
        /// </summary>
        public static string CLIB_Column_Plug
        {
            // The returned value is the raw resource text; no trimming is done, so stray spaces in
            // the resource reach the interface.
            get { return RTCSResource.LoadResource("CLIB_Column_Plug"); }
        }
#pragma warning disable 1591
        /// <summary>
        /// Mass
        /// </summary>
        public static string CLIB_Column_Mass
        {
            // Key CLIB_Column_Mass; CVLW_Column_Mass below reads a separate entry for the
            // covering-library grid.
            get { return RTCSResource.LoadResource("CLIB_Column_Mass"); }
        }

        /// <summary>
        /// Save
        /// </summary>
        public static string CMM_String_Save
        {
            // Button text; if the library failed to load, the button shows the load exception
            // message instead.
            get { return RTCSResource.LoadResource("CMM_String_Save"); }
        }

        /// <summary>
        /// Save As
        /// </summary>
        public static string CMM_String_SaveAs
        {
            // A separate key from CMM_String_Save, so the two captions need two entries in every
            // language library.
            get { return RTCSResource.LoadResource("CMM_String_SaveAs"); }
        }

        /// <summary>
        /// OK
        /// </summary>
        public static string CMM_String_OK
        {
            // Key CMM_String_OK; reading this before IsResourceLibraryExist loads the library
            // silently, with no fallback message shown.
            get { return RTCSResource.LoadResource("CMM_String_OK"); }
        }

        /// <summary>
        /// RouteOption General
        /// </summary>
        public static string RTOP_RTFILE_General
        {
            // Group text for the general route options; an empty result leaves that group
            // untitled.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_General"); }
        }

#pragma warning disable 1591
        #region Cable Wizard
        /// <summary>
        /// Welcome to the Cable Wire Wizard 
        /// </summary>
        public static string CWLW_Welcome_MSG
        {
            // Wizard welcome heading read from key CWLW_Welcome_MSG; the CLBW and CWLC variants
            // below are separate keys for other wizards.
            get { return RTCSResource.LoadResource("CWLW_Welcome_MSG"); }
        }

        /// <summary>
        /// This wizard allows you to start caving libraries using the guidelines suggested by Comos:
        /// </summary>
        public static string CWLW_MSG_GUID
        {
            // The text returned is whatever the library stores under CWLW_MSG_GUID; the summary
            // only documents the wording used by one language.
            get { return RTCSResource.LoadResource("CWLW_MSG_GUID"); }
        }

        /// <summary>
        /// Click Next to continue or Cancel to exit the wizard.
        /// </summary>
        public static string CMM_MSG_Continue
        {
            // Shared prompt text, read once per access; callers that display it in several wizards
            // each trigger their own lookup.
            get { return RTCSResource.LoadResource("CMM_MSG_Continue"); }
        }

        /// <summary>
        /// You should complete this list before leaving the library setting page. Its content depends on what you are trying to cave.       
        /// </summary>
        public static string CMM_Wizard_Setting_Msg
        {
            // Long sentences are stored whole in the resource; the getter does no line breaking or
            // wrapping.
            get { return RTCSResource.LoadResource("CMM_Wizard_Setting_Msg"); }
        }

        /// <summary>
        /// You need to
        /// </summary>
        public static string CWLW_Setting_Guid
        {
            // Key CWLW_Setting_Guid; the similarly worded CLBW_Setting_Guid and CVLW_Setting_Guid
            // are separate keys.
            get { return RTCSResource.LoadResource("CWLW_Setting_Guid"); }
        }

        /// <summary>
        /// Path:
        /// </summary>
        public static string CMM_Setting_Path
        {
            // Label text for a path field; the path value itself is not handled here.
            get { return RTCSResource.LoadResource("CMM_Setting_Path"); }
        }

        /// <summary>
        /// Part Number:
        /// </summary>
        public static string CMM_Setting_PartNo
        {
            // Key CMM_Setting_PartNo, passed unchanged to GetProperty on the resource type.
            get { return RTCSResource.LoadResource("CMM_Setting_PartNo"); }
        }

        /// <summary>
        /// Wire Name:
        /// </summary>
        public static string CWLW_Setting_WireName
        {
            // A missing key produces an empty label for the wire name field, without any error.
            get { return RTCSResource.LoadResource("CWLW_Setting_WireName"); }
        }

        /// <summary>
        /// OD:
        /// </summary>
        public static string CWLW_Setting_OD
        {
            // Key CWLW_Setting_OD; the text is looked up afresh on every read.
            get { return RTCSResource.LoadResource("CWLW_Setting_OD"); }
        }

        /// <summary>
        /// Size:
        /// </summary>
        public static string CMM_Setting_Size
        {
            // Label for the size field; the key CMM_Setting_Size must match the resource property
            // name exactly, including case.
            get { return RTCSResource.LoadResource("CMM_Setting_Size"); }
        }

        /// <summary>
        /// Color:
        /// </summary>
        public static string CWLW_Setting_Color
        {
            // Key CWLW_Setting_Color; CWLW_Setting_SWColor below is a separate entry, even though
            // both concern colour.
            get { return RTCSResource.LoadResource("CWLW_Setting_Color"); }
        }

        /// <summary>
        /// SW Color:
        /// </summary>
        public static string CWLW_Setting_SWColor
        {
            // The getter returns null if the resource defines this key with a non-string type,
            // because LoadResource uses an as-cast.
            get { return RTCSResource.LoadResource("CWLW_Setting_SWColor"); }
        }

        /// <summary>
        /// Description:
        /// </summary>
        public static string CMM_Setting_Description
        {
            // Key CMM_Setting_Description is independent of the other description keys in this
            // class.
            get { return RTCSResource.LoadResource("CMM_Setting_Description"); }
        }

        /// <summary>
        /// MBR:
        /// </summary>
        public static string CWLW_Setting_MBR
        {
            // Abbreviated label; any expansion of the abbreviation must be in the resource text
            // itself.
            get { return RTCSResource.LoadResource("CWLW_Setting_MBR"); }
        }

        /// <summary>
        /// Seal:
        /// </summary>
        public static string CWLW_Setting_Seal
        {
            // Key CWLW_Setting_Seal; the plural CLIB_Column_Pins_Seals further down is a different
            // entry.
            get { return RTCSResource.LoadResource("CWLW_Setting_Seal"); }
        }
        #endregion
        /// <summary>
        /// CABLE LIST
        /// </summary>
        public static string CWLW_CableList_Lable
        {
            // The misspelt key CWLW_CableList_Lable must be kept as is: the resource property has
            // to carry the same spelling for the lookup to succeed.
            get { return RTCSResource.LoadResource("CWLW_CableList_Lable"); }
        }

        /// <summary>
        /// CABLE WIRE LIST
        /// </summary>
        public static string CWLW_CableWireList_Lable
        {
            // Key spelling CWLW_CableWireList_Lable must match the resource library exactly;
            // correcting it on one side only would return an empty string.
            get { return RTCSResource.LoadResource("CWLW_CableWireList_Lable"); }
        }

        /// <summary>
        /// Check to Display
        /// </summary>
        public static string CWLW_CheckDisplay
        {
            // Checkbox caption read through the same reflection path; no default text exists if
            // the key is absent.
            get { return RTCSResource.LoadResource("CWLW_CheckDisplay"); }
        }

        #region Component Library Wizard

        /// <summary>
        /// Welcome to the Components Wizard
        /// </summary>
        public static string CLBW_Welcome_MSG
        {
            // Key CLBW_Welcome_MSG for the component library wizard, separate from the cable
            // wizard's CWLW_Welcome_MSG.
            get { return RTCSResource.LoadResource("CLBW_Welcome_MSG"); }
        }

        /// <summary>
        /// This wizard allows you to start caving libraries using the guidelines suggested by Comos:
        /// </summary>
        public static string CLBW_Welcome_Guid
        {
            // Same summary wording as CWLW_MSG_GUID but a different key, so each wizard's text can
            // be changed without affecting the other.
            get { return RTCSResource.LoadResource("CLBW_Welcome_Guid"); }
        }

        /// <summary>
        /// You should provide the following information:
        /// </summary>
        public static string CLBW_Setting_Guid
        {
            // Key CLBW_Setting_Guid, looked up on the resource type on every access.
            get { return RTCSResource.LoadResource("CLBW_Setting_Guid"); }
        }

        /// <summary>
        /// Solidworks Document:
        /// </summary>
        public static string CLBW_Setting_SldDocument
        {
            // Label for the document field; the key CLBW_Setting_SldDocument is passed verbatim.
            get { return RTCSResource.LoadResource("CLBW_Setting_SldDocument"); }
        }

        /// <summary>
        /// Config:
        /// </summary>
        public static string CLBW_Setting_Config
        {
            // Key CLBW_Setting_Config; the column header CLIB_Column_Config above reads its own
            // separate entry.
            get { return RTCSResource.LoadResource("CLBW_Setting_Config"); }
        }

        /// <summary>
        /// Pins:
        /// </summary>
        public static string CLBW_Setting_PinList
        {
            // The property name ends in PinList while the summary shows a short label; the key
            // string decides which text is returned.
            get { return RTCSResource.LoadResource("CLBW_Setting_PinList"); }
        }

        /// <summary>
        /// Terminal:
        /// </summary>
        public static string CLBW_Setting_Terminal
        {
            // Key CLBW_Setting_Terminal; a missing entry leaves the label blank.
            get { return RTCSResource.LoadResource("CLBW_Setting_Terminal"); }
        }

        /// <summary>
        /// Plug:
        /// </summary>
        public static string CLBW_Setting_Plug
        {
            // Key CLBW_Setting_Plug, independent of the column header key CLIB_Column_Plug.
            get { return RTCSResource.LoadResource("CLBW_Setting_Plug"); }
        }

        /// <summary>
        /// COMPONENT LIST
        /// </summary>
        public static string CLBW_CompList_Lable
        {
            // Keeps the Lable spelling used by the other list labels; the resource property must
            // be spelt the same way.
            get { return RTCSResource.LoadResource("CLBW_CompList_Lable"); }
        }
        #endregion
        #region piping component wiazard

        /// <summary>
        /// Create and add a tag if it does't alraedy exist
        /// </summary>
        public static string RTCW_BTNRouteCMPWizard_TOOLTIP
        {
            // Tooltip text; an empty result from a missing key means the button simply shows no
            // tooltip.
            get { return RTCSResource.LoadResource("RTCW_BTNRouteCMPWizard_TOOLTIP"); }
        }

        /// <summary>
        /// Create a cable wire component in library
        /// </summary>
        public static string RTCW_BTNCableWizard_TOOLTIP
        {
            // Key RTCW_BTNCableWizard_TOOLTIP, read through LoadResource on each access with no
            // caching.
            get { return RTCSResource.LoadResource("RTCW_BTNCableWizard_TOOLTIP"); }
        }

        /// <summary>
        /// Opens the wizard to create a new component in the library.
        /// </summary>
        public static string RTCW_BTNCMPWizard_TOOLTIP
        {
            // Key RTCW_BTNCMPWizard_TOOLTIP; the tooltip text is entirely defined by the loaded
            // language library.
            get { return RTCSResource.LoadResource("RTCW_BTNCMPWizard_TOOLTIP"); }
        }

        /// <summary>
        /// Opens the wizard to create a new cable component in the library.
        /// </summary>
        public static string RTCW_BTNImportCable_TOOLTIP
        {
            // The returned tooltip text depends only on the key and the loaded library; the
            // summary text is not used at run time.
            get { return RTCSResource.LoadResource("RTCW_BTNImportCable_TOOLTIP"); }
        }

        /// <summary>
        /// Import thirty part components library files (*.xls or *.mdb) to a new or an exist library  
        /// </summary>
        public static string RTCW_BTNImportCMP_TOOLTIP
        {
            // Key RTCW_BTNImportCMP_TOOLTIP; file extensions mentioned in the summary are part of
            // the stored text, not added here.
            get { return RTCSResource.LoadResource("RTCW_BTNImportCMP_TOOLTIP"); }
        }

        /// <summary>
        ///  Specify the folder where library files are located
        /// </summary>
        public static string RTCW_BTNFileLoc_TOOLTIP
        {
            // Tooltip read fresh on each access, so a control that re-reads it gets the same
            // library's text each time.
            get { return RTCSResource.LoadResource("RTCW_BTNFileLoc_TOOLTIP"); }
        }

        /// <summary>
        /// Open the Administration Tool which allows to create, modify or delete components and PnID symbols in library.
        /// </summary>
        public static string RTCW_BTNAdmin_TOOLTIP
        {
            // Key RTCW_BTNAdmin_TOOLTIP; long tooltip sentences are returned whole, without any
            // truncation.
            get { return RTCSResource.LoadResource("RTCW_BTNAdmin_TOOLTIP"); }
        }

        #endregion

        #region AdminTool Control String
        /// <summary>
        /// Copy Library 
        /// </summary>
        public static string ADMIN_GB_COPYLIB
        {
            // Group box header for the copy area of the admin tool, read from key
            // ADMIN_GB_COPYLIB.
            get { return RTCSResource.LoadResource("ADMIN_GB_COPYLIB"); }
        }

        /// <summary>
        ///  Data Export
        /// </summary>
        public static string ADMIN_GB_DATAEXPORT
        {
            // Key ADMIN_GB_DATAEXPORT; a missing entry leaves the group box without a header.
            get { return RTCSResource.LoadResource("ADMIN_GB_DATAEXPORT"); }
        }

        /// <summary>
        /// Setup Tool 
        /// </summary>
        public static string ADMIN_GB_SETUPTOOL
        {
            // Key ADMIN_GB_SETUPTOOL, passed unchanged to the reflection lookup.
            get { return RTCSResource.LoadResource("ADMIN_GB_SETUPTOOL"); }
        }

        /// <summary>
        /// Target library: 
        /// </summary>
        public static string ADMIN_CMM_SELLIB
        {
            // Label text that ends in a colon in the summary; the colon comes from the resource,
            // not from this code.
            get { return RTCSResource.LoadResource("ADMIN_CMM_SELLIB"); }
        }


        /// <summary>
        /// Local destination: 
        /// </summary>
        public static string ADMIN_CMM_DESTLOCAL
        {
            // Key ADMIN_CMM_DESTLOCAL, read on each access from the loaded library.
            get { return RTCSResource.LoadResource("ADMIN_CMM_DESTLOCAL"); }
        }

        /// <summary>
        /// Export Type: 
        /// </summary>
        public static string ADMIN_EXPORTTYPE
        {
            // Key ADMIN_EXPORTTYPE; the export choices themselves are not defined here.
            get { return RTCSResource.LoadResource("ADMIN_EXPORTTYPE"); }
        }

        /// <summary>
        /// Local: 
        /// </summary>
        public static string ADMIN_NETLOCAL
        {
            // Key ADMIN_NETLOCAL; the getter only supplies the caption text.
            get { return RTCSResource.LoadResource("ADMIN_NETLOCAL"); }
        }


        /// <summary>
        /// Copy 
        /// </summary>
        public static string ADMIN_BTNCOPY
        {
            // Button caption read from ADMIN_BTNCOPY; distinct from CMM_Menu_Copy used for menu
            // items.
            get { return RTCSResource.LoadResource("ADMIN_BTNCOPY"); }
        }

        /// <summary>
        /// Export 
        /// </summary>
        public static string ADMIN_BTNEXPORT
        {
            // Key ADMIN_BTNEXPORT; the lookup is case-sensitive.
            get { return RTCSResource.LoadResource("ADMIN_BTNEXPORT"); }
        }

        /// <summary>
        /// Set Setup Tool
        /// </summary>
        public static string ADMIN_BTNSET
        {
            // Key ADMIN_BTNSET; the text shown depends on the language library chosen at first
            // load.
            get { return RTCSResource.LoadResource("ADMIN_BTNSET"); }
        }
        #endregion


        #region ComponentsWizard Control String

        /// <summary>
        /// create isogenerative drawings
        /// </summary>
        public static string RTCW_Isogen_Title
        {
            // Title text read from RTCW_Isogen_Title; the summary wording may differ from what the
            // library stores.
            get { return RTCSResource.LoadResource("RTCW_Isogen_Title"); }
        }

        /// <summary>
        /// select or input tag number
        /// </summary>
        public static string RTCW_Isogen_CombBoxTitle
        {
            // Combo box title from key RTCW_Isogen_CombBoxTitle; the spelling of the key must
            // match the resource property.
            get { return RTCSResource.LoadResource("RTCW_Isogen_CombBoxTitle"); }
        }

        /// <summary>
        /// Component Name:
        /// </summary>
        public static string RTCW_SaveToLib_CompName
        {
            // Key RTCW_SaveToLib_CompName, independent of the column header keys with similar
            // wording.
            get { return RTCSResource.LoadResource("RTCW_SaveToLib_CompName"); }
        }

        /// <summary>
        /// Library file or local folder:
        /// </summary>
        public static string RTCW_SaveToLib_LibFolderLocal
        {
            // Key RTCW_SaveToLib_LibFolderLocal, read through LoadResource on every access.
            get { return RTCSResource.LoadResource("RTCW_SaveToLib_LibFolderLocal"); }
        }

        /// <summary>
        /// Description:
        /// </summary>
        public static string RTCW_SaveToLib_Description
        {
            // Separate from the other description labels; changing this entry affects only the
            // save-to-library page.
            get { return RTCSResource.LoadResource("RTCW_SaveToLib_Description"); }
        }

        /// <summary>
        /// Configuration:
        /// </summary>
        public static string RTCW_SaveToLib_Configuratio
        {
            // The key ends in Configuratio; the resource property must be spelt the same way, or
            // the lookup returns an empty string.
            get { return RTCSResource.LoadResource("RTCW_SaveToLib_Configuratio"); }
        }

        /// <summary>
        /// Save to Library File (*.gdb)
        /// </summary>
        public static string RTCW_SaveToLib_LibFile
        {
            // The filter text in the summary is stored in the resource; no pattern is built here.
            get { return RTCSResource.LoadResource("RTCW_SaveToLib_LibFile"); }
        }

        /// <summary>
        /// Add New Component to Library File
        /// </summary>
        public static string RTCW_SaveToLib_CheckBoxMsg
        {
            // Checkbox caption read from key RTCW_SaveToLib_CheckBoxMsg.
            get { return RTCSResource.LoadResource("RTCW_SaveToLib_CheckBoxMsg"); }
        }

        /// <summary>
        /// This Editor allows designer to design necessary functional points for routes
        /// </summary>
        public static string RTCW_FuncPoint_GB_Title
        {
            // Group box title read from RTCW_FuncPoint_GB_Title; long text is returned whole.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_GB_Title"); }
        }

        /// <summary>
        /// This wizard allows you to start caving libraries using the guidelines suggested by Comos:
        /// </summary>
        public static string RTCW_Header
        {
            // Key RTCW_Header; the CLBW_Header and CWLW_Header getters that follow read their own
            // entries.
            get { return RTCSResource.LoadResource("RTCW_Header"); }
        }

        /// <summary>
        /// Header for the component library wizard, read from key CLBW_Header each time it is
        /// accessed.
        /// </summary>
        public static string CLBW_Header
        {
            get { return RTCSResource.LoadResource("CLBW_Header"); }
        }

        /// <summary>
        /// Header for the cable wizard, read from key CWLW_Header; a missing entry gives an empty
        /// header.
        /// </summary>
        public static string CWLW_Header
        {
            get { return RTCSResource.LoadResource("CWLW_Header"); }
        }

        /// <summary>
        /// Open Design Library File
        /// </summary>
        public static string RTCW_BTN_OpenDesignLib
        {
            // Button caption from key RTCW_BTN_OpenDesignLib; RTCW_BTN_CreateDesignLib further
            // down is a separate entry.
            get { return RTCSResource.LoadResource("RTCW_BTN_OpenDesignLib"); }
        }

        /// <summary>
        /// Part Document:
        /// </summary>
        public static string RTCW_CompAttribute_PartProp
        {
            // Key RTCW_CompAttribute_PartProp, passed verbatim to GetProperty.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_PartProp"); }
        }

        /// <summary>
        /// Configurations:
        /// </summary>
        public static string RTCW_CompAttribute_ConfigProp
        {
            // Plural label from RTCW_CompAttribute_ConfigProp, separate from the singular
            // RTCW_CompAttribute_Config below.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_ConfigProp"); }
        }

        /// <summary>
        /// Configuration:
        /// </summary>
        public static string RTCW_CompAttribute_Config
        {
            // Key RTCW_CompAttribute_Config; its text can differ from RTCW_SaveToLib_Configuratio
            // even if both read the same in one language.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_Config"); }
        }

        /// <summary>
        /// Component Type:
        /// </summary>
        public static string RTCW_CompAttribute_CompType
        {
            // Key RTCW_CompAttribute_CompType, read through the cached index of the resource type.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_CompType"); }
        }

        /// <summary>
        /// Component Skey:
        /// </summary>
        public static string RTCW_CompAttribute_CompSkey
        {
            // Key RTCW_CompAttribute_CompSkey; no value is stored on this class between reads.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_CompSkey"); }
        }

        /// <summary>
        /// Sub Comp Type Skey:
        /// </summary>
        public static string RTCW_CompAttribute_SubCompType
        {
            // Key RTCW_CompAttribute_SubCompType, looked up case-sensitively on the resource type.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_SubCompType"); }
        }

        /// <summary>
        /// Information Editor
        /// </summary>
        public static string RTCW_MessageWin_EditInfor
        {
            // Same summary text as RTCW_MessageWind_Title but a separate key, so the editor label
            // and the window title can be translated differently.
            get { return RTCSResource.LoadResource("RTCW_MessageWin_EditInfor"); }
        }

        /// <summary>
        /// Information Editor
        /// </summary>
        public static string RTCW_MessageWind_Title
        {
            // Key RTCW_MessageWind_Title, read fresh on each access.
            get { return RTCSResource.LoadResource("RTCW_MessageWind_Title"); }
        }

        /// <summary>
        /// Functional points that have TYPE returned by oMgmtOfPoints.GetPointCategory are required for assignment, but none exist:
        /// </summary>
        public static string CMM_NO_FuncPointRequired
        {
            // The text names code elements in its summary, but it is returned as plain text;
            // nothing here evaluates or formats it.
            get { return RTCSResource.LoadResource("CMM_NO_FuncPointRequired"); }
        }
        #endregion
        #region Parameter tag parse

        /// <summary>
        ///Add the customizing tag to be parsed to the tag parse table
        /// </summary>
        public static string RTTP_TagParse_TOOLTIP
        {
            // Tooltip read from RTTP_TagParse_TOOLTIP; a missing entry gives an empty tooltip.
            get { return RTCSResource.LoadResource("RTTP_TagParse_TOOLTIP"); }
        }

        #endregion

        #region Mainwindow

        /// <summary>
        /// AdminTool
        /// </summary>
        public static string MainWnd_Tab_AdminTool
        {
            // Tab header text from key MainWnd_Tab_AdminTool; tab order and content are set
            // elsewhere.
            get { return RTCSResource.LoadResource("MainWnd_Tab_AdminTool"); }
        }

        /// <summary>
        ///  Cable Wire 
        /// </summary>
        public static string MainWnd_Tab_CableWireWizard
        {
            // Key MainWnd_Tab_CableWireWizard; a blank result leaves the tab header empty.
            get { return RTCSResource.LoadResource("MainWnd_Tab_CableWireWizard"); }
        }

        /// <summary>
        /// Components Library
        /// </summary>
        public static string MainWnd_Tab_CompLibWizard
        {
            // Key MainWnd_Tab_CompLibWizard, looked up on each access.
            get { return RTCSResource.LoadResource("MainWnd_Tab_CompLibWizard"); }
        }

        /// <summary>
        /// Piping Components
        /// </summary>
        public static string MainWnd_Tab_CompWizard
        {
            // Key MainWnd_Tab_CompWizard; the tab caption depends on the library loaded at first
            // use.
            get { return RTCSResource.LoadResource("MainWnd_Tab_CompWizard"); }
        }

        /// <summary>
        /// Route Properties
        /// </summary>
        public static string MainWnd_Tab_RouteOption
        {
            // Key MainWnd_Tab_RouteOption; MainWnd_Tab_RouteProperties further down is a different
            // entry.
            get { return RTCSResource.LoadResource("MainWnd_Tab_RouteOption"); }
        }

        /// <summary>
        /// Tag Manager
        /// </summary>
        public static string MainWnd_Tab_TagManager
        {
            // Key MainWnd_Tab_TagManager, read through LoadResource.
            get { return RTCSResource.LoadResource("MainWnd_Tab_TagManager"); }
        }

        /// <summary>
        /// Routing Library Manager 
        /// </summary>
        public static string MainWnd_TAB_COVLIBWIZARD
        {
            // The uppercase key MainWnd_TAB_COVLIBWIZARD must match the resource property's case
            // exactly.
            get { return RTCSResource.LoadResource("MainWnd_TAB_COVLIBWIZARD"); }
        }

        /// <summary>
        /// This wizard allows you to start caving libraries using the guidelines suggested by Comos:
        /// </summary>
        public static string CWLC_Header
        {
            // Key CWLC_Header, separate from the CWLW and CLBW headers despite identical summary
            // wording.
            get { return RTCSResource.LoadResource("CWLC_Header"); }
        }

        public static string CWLC_Welcome_MSG
        {
            // Reads the welcome text for the CWLC wizard from key CWLC_Welcome_MSG on each access.
            get { return RTCSResource.LoadResource("CWLC_Welcome_MSG"); }
        }

        public static string CWLC_MSG_GUID
        {
            // Guide text from key CWLC_MSG_GUID; a missing entry leaves the guide area empty.
            get { return RTCSResource.LoadResource("CWLC_MSG_GUID"); }
        }

        /// <summary>
        /// Library:
        /// </summary>
        public static string CWLC_MENU_Library
        {
            // Menu label from key CWLC_MENU_Library.
            get { return RTCSResource.LoadResource("CWLC_MENU_Library"); }
        }

        /// <summary>
        /// file name,type,component,description,material
        /// </summary>
        public static string CWLC_TABLE_COLUMNNAME
        {
            // Returns the stored text as one string; if callers need separate column names,
            // splitting it is their job, not this getter's.
            get { return RTCSResource.LoadResource("CWLC_TABLE_COLUMNNAME"); }
        }
        #endregion
        #region Tag schema management

        /// <summary>
        /// schema 
        ///</summary>
        public static string RTTP_Button_CreateSchema
        {
            // Button text read from RTTP_Button_CreateSchema; its summary is a single word, but
            // the stored text may differ.
            get { return RTCSResource.LoadResource("RTTP_Button_CreateSchema"); }
        }

        /// <summary>
        /// schema 
        /// </summary>
        public static string RTTP_Button_DeleteSchema
        {
            // Key RTTP_Button_DeleteSchema, separate from the generic delete captions.
            get { return RTCSResource.LoadResource("RTTP_Button_DeleteSchema"); }
        }

        /// <summary>
        /// Update
        /// </summary>
        public static string CMM_String_Update
        {
            // Key CMM_String_Update; Admin_ApplyBtn_ToolTip below reads its own entry even though
            // its summary matches.
            get { return RTCSResource.LoadResource("CMM_String_Update"); }
        }

        /// <summary>
        /// file name
        /// </summary>
        public static string RTTP_Button_DeleteField
        {
            // The key RTTP_Button_DeleteField decides the text; the summary above does not affect
            // what is returned.
            get { return RTCSResource.LoadResource("RTTP_Button_DeleteField"); }
        }

        /// <summary>
        /// schema name
        /// </summary>
        public static string RTTP_Label_SchemaName
        {
            // Label from RTTP_Label_SchemaName, read through reflection on every access.
            get { return RTCSResource.LoadResource("RTTP_Label_SchemaName"); }
        }

        /// <summary>
        /// sample insert the tag
        /// </summary>
        public static string RTTP_Label_SampleTagIn
        {
            // Label from RTTP_Label_SampleTagIn, paired with RTTP_Label_SampleTagOut below.
            get { return RTCSResource.LoadResource("RTTP_Label_SampleTagIn"); }
        }

        /// <summary>
        /// sample output the tag
        /// </summary>
        public static string RTTP_Label_SampleTagOut
        {
            // Key RTTP_Label_SampleTagOut; each of the pair needs its own resource entry.
            get { return RTCSResource.LoadResource("RTTP_Label_SampleTagOut"); }
        }

        /// <summary>
        /// field
        /// </summary>
        public static string RTTP_GroupBox_Field
        {
            // Group box title from RTTP_GroupBox_Field.
            get { return RTCSResource.LoadResource("RTTP_GroupBox_Field"); }
        }

        /// <summary>
        /// schema operation manage
        /// </summary>
        public static string RTTP_GroupBox_TagSchemaManage
        {
            // Key RTTP_GroupBox_TagSchemaManage; a missing entry leaves the group untitled.
            get { return RTCSResource.LoadResource("RTTP_GroupBox_TagSchemaManage"); }
        }

        /// <summary>
        ///  schema list
        /// </summary>
        public static string RTTP_GroupBox_SchemaView
        {
            // Key RTTP_GroupBox_SchemaView, looked up case-sensitively.
            get { return RTCSResource.LoadResource("RTTP_GroupBox_SchemaView"); }
        }

        /// <summary>
        /// field delimiter
        /// </summary>
        public static string RTTP_GroupBox_FieldDelimiter
        {
            // Group box title from RTTP_GroupBox_FieldDelimiter; the delimiter logic itself is
            // handled elsewhere.
            get { return RTCSResource.LoadResource("RTTP_GroupBox_FieldDelimiter"); }
        }

        /// <summary>
        /// tag specification scheme
        /// </summary>
        public static string RTTP_Label_TagSpecification
        {
            // Label text from RTTP_Label_TagSpecification.
            get { return RTCSResource.LoadResource("RTTP_Label_TagSpecification"); }
        }

        /// <summary>
        /// the custom field name
        /// </summary>
        public static string RTTP_Label_FieldName
        {
            // Label text from RTTP_Label_FieldName, read afresh on each get.
            get { return RTCSResource.LoadResource("RTTP_Label_FieldName"); }
        }

        /// <summary>
        /// from the tag read information
        /// </summary>
        public static string RTTP_Label_FieldData
        {
            // Label text from RTTP_Label_FieldData.
            get { return RTCSResource.LoadResource("RTTP_Label_FieldData"); }
        }

        /// <summary>
        /// specific character
        /// </summary>
        public static string RTTP_Radio_SpecificCharacter
        {
            // Radio button caption from RTTP_Radio_SpecificCharacter.
            get { return RTCSResource.LoadResource("RTTP_Radio_SpecificCharacter"); }
        }

        /// <summary>
        /// number of characters
        /// </summary>
        public static string RTTP_Radio_NumberOfCharacter
        {
            // Radio button caption from RTTP_Radio_NumberOfCharacter; the option it labels is
            // defined by callers.
            get { return RTCSResource.LoadResource("RTTP_Radio_NumberOfCharacter"); }
        }

        /// <summary>
        /// Contains delimiters this field
        /// </summary>
        public static string RTTP_CheckBox_IncludeDelimiter
        {
            // Checkbox caption from RTTP_CheckBox_IncludeDelimiter.
            get { return RTCSResource.LoadResource("RTTP_CheckBox_IncludeDelimiter"); }
        }

        /// <summary>
        /// delete
        /// </summary>
        public static string CMM_String_Delete
        {
            // Generic delete caption; CMM_MenuItem_Delete and CMM_Menu_DeleteColumn further down
            // are separate keys.
            get { return RTCSResource.LoadResource("CMM_String_Delete"); }
        }

        /// <summary>
        /// Get attribute from properties of piping component
        /// </summary>
        public static string RTTP_Label_CustomField
        {
            // Label from RTTP_Label_CustomField; the attribute reading it describes is not done
            // here.
            get { return RTCSResource.LoadResource("RTTP_Label_CustomField"); }
        }

        #endregion
        #region Piping Library

        /// <summary>
        ///  Piping Library Wizard
        /// </summary>
        public static string MainWnd_TAB_PipingLibWizard
        {
            // Tab header from MainWnd_TAB_PipingLibWizard; the uppercase TAB must match the
            // resource property.
            get { return RTCSResource.LoadResource("MainWnd_TAB_PipingLibWizard"); }
        }
        #endregion

        #region AssemblyDriven SkeyFramework

        /// <summary>
        /// Skey:
        /// </summary>
        public static string RTCW_CompAttribute_Skey
        {
            // Label from RTCW_CompAttribute_Skey, distinct from the column header keys for the
            // same word.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_Skey"); }
        }

        /// <summary>
        /// Skey Description:
        /// </summary>
        public static string RTCW_CompAttribute_SkeyDescription
        {
            // Label from RTCW_CompAttribute_SkeyDescription.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_SkeyDescription"); }
        }
        #endregion
        #region Piping Library Wizard

        /// <summary>
        /// PIPING LIBRARY WIZARD
        /// </summary>
        public static string PPLW_Header
        {
            // Header for the piping library wizard from PPLW_Header.
            get { return RTCSResource.LoadResource("PPLW_Header"); }
        }

        /// <summary>
        /// Please make sure you have completed all the required informations in the piping wizard  and skey mapping.
        /// </summary>
        public static string PPLW_MSG_GUIDE
        {
            // Guide text from PPLW_MSG_GUIDE, returned whole, with no wrapping.
            get { return RTCSResource.LoadResource("PPLW_MSG_GUIDE"); }
        }

        /// <summary>
        /// Welcome to Piping Library Wizard !
        /// </summary>
        public static string PPLW_Welcome_MSG
        {
            // Welcome text from PPLW_Welcome_MSG.
            get { return RTCSResource.LoadResource("PPLW_Welcome_MSG"); }
        }

        /// <summary>
        /// Piping Components List
        /// </summary>
        public static string PPLW_CompList_String
        {
            // List caption from PPLW_CompList_String.
            get { return RTCSResource.LoadResource("PPLW_CompList_String"); }
        }

        /// <summary>
        /// Configuration List
        /// </summary>
        public static string PPLW_ConfigList_String
        {
            // List caption from PPLW_ConfigList_String.
            get { return RTCSResource.LoadResource("PPLW_ConfigList_String"); }
        }

        /// <summary>
        /// Connecting Point List
        /// </summary>
        public static string PPLW_CPointList_String
        {
            // List caption from PPLW_CPointList_String.
            get { return RTCSResource.LoadResource("PPLW_CPointList_String"); }
        }

        /// <summary>
        /// Apply
        /// </summary>
        public static string CMM_String_Apply
        {
            // Button text from CMM_String_Apply; a failed library load makes this return the load
            // error message instead.
            get { return RTCSResource.LoadResource("CMM_String_Apply"); }
        }

        #endregion

        #region Mat Library

        /// <summary>
        /// COVERING FILE LIST
        /// </summary>
        public static string CVLW_CovTableList_Label
        {
            // List label from CVLW_CovTableList_Label.
            get { return RTCSResource.LoadResource("CVLW_CovTableList_Label"); }
        }

        /// <summary>
        /// MATERIAL FILE LIST
        /// </summary>
        public static string CVLW_MaterTableList_Label
        {
            // List label from CVLW_MaterTableList_Label.
            get { return RTCSResource.LoadResource("CVLW_MaterTableList_Label"); }
        }

        #endregion

        /// <summary>
        /// SW Color
        /// </summary>
        public static string CLIB_Column_SWColor
        {
            // Column header from CLIB_Column_SWColor, separate from CWLW_Setting_SWColor used as a
            // field label.
            get { return RTCSResource.LoadResource("CLIB_Column_SWColor"); }
        }

        #region CompLibWizard

        /// <summary>
        /// Insert Column to Left...
        /// </summary>
        public static string CLBW_InsertColumn_Left
        {
            // Menu text from CLBW_InsertColumn_Left; a trailing ellipsis, if any, is part of the
            // stored text.
            get { return RTCSResource.LoadResource("CLBW_InsertColumn_Left"); }
        }

        /// <summary>
        /// Insert Column to Right...
        /// </summary>
        public static string CLBW_InsertColumn_Right
        {
            // Menu text from CLBW_InsertColumn_Right.
            get { return RTCSResource.LoadResource("CLBW_InsertColumn_Right"); }
        }

        /// <summary>
        /// Category:
        /// </summary>
        public static string RTCW_CompAttribute_ColumnName1
        {
            // The numbered key RTCW_CompAttribute_ColumnName1 carries the first column header; the
            // number is part of the key, not an index used here.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_ColumnName1"); }
        }

        /// <summary>
        /// Value:
        /// </summary>
        public static string RTCW_CompAttribute_ColumnName2
        {
            // Second numbered header key, read exactly like the first.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_ColumnName2"); }
        }

        /// <summary>
        /// Custom Property Name:
        /// </summary>
        public static string RTCW_CompAttribute_ColumnName3
        {
            // Third numbered header key; there is no loop over these keys, since each has its own
            // getter.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_ColumnName3"); }
        }

        /// <summary>
        /// (Text/Yes/No/Number/Date)
        /// </summary>
        public static string RTCW_CompAttri_ComboCol_Yes
        {
            // The key ends in Yes while the summary lists several type names; the returned text is
            // whatever is stored under RTCW_CompAttri_ComboCol_Yes.
            get { return RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Yes"); }
        }

        /// <summary>
        /// Number
        /// </summary>
        public static string RTCW_CompAttri_ComboCol_Num
        {
            // Combo entry text from RTCW_CompAttri_ComboCol_Num.
            get { return RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Num"); }
        }

        /// <summary>
        /// Date
        /// </summary>
        public static string RTCW_CompAttri_ComboCol_Date
        {
            // Combo entry text from RTCW_CompAttri_ComboCol_Date.
            get { return RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Date"); }
        }

        /// <summary>
        /// Text
        /// </summary>
        public static string RTCW_CompAttri_ComboCol_Text
        {
            // Combo entry text from RTCW_CompAttri_ComboCol_Text.
            get { return RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Text"); }
        }

        /// <summary>
        /// No
        /// </summary>
        public static string RTCW_CompAttribute_ComboNo
        {
            // Combo entry from RTCW_CompAttribute_ComboNo; if callers compare against this text,
            // the comparison follows the loaded language.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_ComboNo"); }
        }

        /// <summary>
        /// Yes
        /// </summary>
        public static string RTCW_CompAttribute_ComboYes
        {
            // Combo entry from RTCW_CompAttribute_ComboYes, read through the same reflection path.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_ComboYes"); }
        }

        /// <summary>
        /// Delete
        /// </summary>
        public static string CMM_Menu_DeleteColumn
        {
            // Menu text from CMM_Menu_DeleteColumn.
            get { return RTCSResource.LoadResource("CMM_Menu_DeleteColumn"); }
        }

        /// <summary>
        /// Cable Name
        /// </summary>
        public static string CLIB_Column_CableName
        {
            // Column header from CLIB_Column_CableName.
            get { return RTCSResource.LoadResource("CLIB_Column_CableName"); }
        }

        /// <summary>
        /// Part Number
        /// </summary>
        public static string CLIB_Column_PartNumber
        {
            // Column header from CLIB_Column_PartNumber; CVLW_Column_PartNumber,
            // PPLW_Column_PartNum and Admin_ColumnName_PartNum are separate keys.
            get { return RTCSResource.LoadResource("CLIB_Column_PartNumber"); }
        }

        /// <summary>
        /// NO. of Cores
        /// </summary>
        public static string CLIB_Column_NoOfCores
        {
            // Column header from CLIB_Column_NoOfCores.
            get { return RTCSResource.LoadResource("CLIB_Column_NoOfCores"); }
        }

        /// <summary>
        /// Minimum Bending Radius
        /// </summary>
        public static string CLIB_Column_MinBendRadius
        {
            // Column header from CLIB_Column_MinBendRadius.
            get { return RTCSResource.LoadResource("CLIB_Column_MinBendRadius"); }
        }

        /// <summary>
        /// Seal
        /// </summary>
        public static string CLIB_Column_Seal
        {
            // Column header from CLIB_Column_Seal.
            get { return RTCSResource.LoadResource("CLIB_Column_Seal"); }
        }

        /// <summary>
        /// Thickness
        /// </summary>
        public static string CLIB_Column_Thickness
        {
            // Column header from CLIB_Column_Thickness, separate from CVLW_Column_Thickness.
            get { return RTCSResource.LoadResource("CLIB_Column_Thickness"); }
        }
        /// <summary>
        /// Width
        /// </summary>
        public static string CLIB_Column_Width
        {
            // Column header from CLIB_Column_Width, separate from CVLW_Column_Width.
            get { return RTCSResource.LoadResource("CLIB_Column_Width"); }
        }

        #endregion

        /// <summary>
        /// No. of Conductors
        /// </summary>
        public static string CLIB_Column_NoOfConductors
        {
            // Column header from CLIB_Column_NoOfConductors.
            get { return RTCSResource.LoadResource("CLIB_Column_NoOfConductors"); }
        }

        /// <summary>
        /// Outer Diameter
        /// </summary>
        public static string CLIB_Column_OuterDia
        {
            // Column header from CLIB_Column_OuterDia; CVLW_Column_OuterDiameter and
            // PPLW_Column_OuterDia are separate entries.
            get { return RTCSResource.LoadResource("CLIB_Column_OuterDia"); }
        }

        /// <summary>
        /// Color
        /// </summary>
        public static string CLIB_Column_Color
        {
            // Column header from CLIB_Column_Color; CVLW_Column_Color reads its own entry.
            get { return RTCSResource.LoadResource("CLIB_Column_Color"); }
        }

        #region CableWireWizard

        /// <summary>
        /// Component OD
        /// </summary>
        public static string CLBW_Column_CompOD
        {
            // Column header from CLBW_Column_CompOD, looked up on each read.
            get { return RTCSResource.LoadResource("CLBW_Column_CompOD"); }
        }

        /// <summary>
        /// Material Library
        /// </summary>
        public static string CVLW_Column_MaterLib
        {
            // Column header from CVLW_Column_MaterLib.
            get { return RTCSResource.LoadResource("CVLW_Column_MaterLib"); }
        }

        /// <summary>
        /// SolidWorksMaterial
        /// </summary>
        public static string CVLW_Column_swMater
        {
            // Column header from CVLW_Column_swMater; the lowercase sw in the key must match the
            // resource property.
            get { return RTCSResource.LoadResource("CVLW_Column_swMater"); }
        }

        /// <summary>
        /// SW Material ID
        /// </summary>
        public static string CVLW_Column_swMaterId
        {
            // Column header from CVLW_Column_swMaterId.
            get { return RTCSResource.LoadResource("CVLW_Column_swMaterId"); }
        }

        /// <summary>
        /// Material
        /// </summary>
        public static string CVLW_Column_Material
        {
            // Column header from CVLW_Column_Material.
            get { return RTCSResource.LoadResource("CVLW_Column_Material"); }
        }

        /// <summary>
        /// Color
        /// </summary>
        public static string CVLW_Column_Color
        {
            // Column header from CVLW_Column_Color.
            get { return RTCSResource.LoadResource("CVLW_Column_Color"); }
        }

        /// <summary>
        /// Construction
        /// </summary>
        public static string CVLW_Column_Construction
        {
            // Column header from CVLW_Column_Construction.
            get { return RTCSResource.LoadResource("CVLW_Column_Construction"); }
        }

        /// <summary>
        /// Service Temperature
        /// </summary>
        public static string CVLW_Column_ServiceTemp
        {
            // Column header from CVLW_Column_ServiceTemp.
            get { return RTCSResource.LoadResource("CVLW_Column_ServiceTemp"); }
        }

        /// <summary>
        /// Melt point
        /// </summary>
        public static string CVLW_Column_MeltPoint
        {
            // Column header from CVLW_Column_MeltPoint.
            get { return RTCSResource.LoadResource("CVLW_Column_MeltPoint"); }
        }

        /// <summary>
        /// Reinforcement
        /// </summary>
        public static string CVLW_Column_Reinforcement
        {
            // Column header from CVLW_Column_Reinforcement.
            get { return RTCSResource.LoadResource("CVLW_Column_Reinforcement"); }
        }

        /// <summary>
        /// Insert
        /// </summary>
        public static string CVLW_Column_Insert
        {
            // Column header from CVLW_Column_Insert, separate from the CMM_MenuItem_Insert menu
            // text.
            get { return RTCSResource.LoadResource("CVLW_Column_Insert"); }
        }

        /// <summary>
        /// Composition
        /// </summary>
        public static string CVLW_Column_Composition
        {
            // Column header from CVLW_Column_Composition.
            get { return RTCSResource.LoadResource("CVLW_Column_Composition"); }
        }


        /// <summary>
        /// Loss On Ignition
        /// </summary>
        public static string CVLW_Column_LossOnIgnition
        {
            // Column header from CVLW_Column_LossOnIgnition.
            get { return RTCSResource.LoadResource("CVLW_Column_LossOnIgnition"); }
        }

        /// <summary>
        /// Elongation
        /// </summary>
        public static string CVLW_Column_Elongation
        {
            // Column header from CVLW_Column_Elongation.
            get { return RTCSResource.LoadResource("CVLW_Column_Elongation"); }
        }

        /// <summary>
        /// Peel Adhesion
        /// </summary>
        public static string CVLW_Column_PeelAdhesion
        {
            // Column header from CVLW_Column_PeelAdhesion.
            get { return RTCSResource.LoadResource("CVLW_Column_PeelAdhesion"); }
        }

        /// <summary>
        /// Cover ID
        /// </summary>
        public static string CVLW_Column_CoverID
        {
            // Column header from CVLW_Column_CoverID.
            get { return RTCSResource.LoadResource("CVLW_Column_CoverID"); }
        }

        /// <summary>
        /// Cover Name
        /// </summary>
        public static string CVLW_Column_CoverName
        {
            // Column header from CVLW_Column_CoverName.
            get { return RTCSResource.LoadResource("CVLW_Column_CoverName"); }
        }

        /// <summary>
        /// Cover Type
        /// </summary>
        public static string CVLW_Column_CoverType
        {
            // Column header from CVLW_Column_CoverType.
            get { return RTCSResource.LoadResource("CVLW_Column_CoverType"); }
        }

        /// <summary>
        /// Width
        /// </summary>
        public static string CVLW_Column_Width
        {
            // Column header from CVLW_Column_Width.
            get { return RTCSResource.LoadResource("CVLW_Column_Width"); }
        }

        /// <summary>
        /// Thickness
        /// </summary>
        public static string CVLW_Column_Thickness
        {
            // Column header from CVLW_Column_Thickness.
            get { return RTCSResource.LoadResource("CVLW_Column_Thickness"); }
        }

        /// <summary>
        /// Packing %
        /// </summary>
        public static string CVLW_Column_Packing
        {
            // A percent sign in the caption, if present, is part of the stored text; this code
            // adds no units.
            get { return RTCSResource.LoadResource("CVLW_Column_Packing"); }
        }

        /// <summary>
        /// Part Number
        /// </summary>
        public static string CVLW_Column_PartNumber
        {
            // Column header from CVLW_Column_PartNumber.
            get { return RTCSResource.LoadResource("CVLW_Column_PartNumber"); }
        }

        /// <summary>
        /// Application
        /// </summary>
        public static string CVLW_Column_Application
        {
            // Column header from CVLW_Column_Application.
            get { return RTCSResource.LoadResource("CVLW_Column_Application"); }
        }

        /// <summary>
        /// Voltage Breakdown
        /// </summary>
        public static string CVLW_Column_VoltageBreakdown
        {
            // Column header from CVLW_Column_VoltageBreakdown.
            get { return RTCSResource.LoadResource("CVLW_Column_VoltageBreakdown"); }
        }

        /// <summary>
        /// Shape
        /// </summary>
        public static string CVLW_Column_Shape
        {
            // Column header from CVLW_Column_Shape.
            get { return RTCSResource.LoadResource("CVLW_Column_Shape"); }
        }

        /// <summary>
        /// Mass
        /// </summary>
        public static string CVLW_Column_Mass
        {
            // Column header from CVLW_Column_Mass.
            get { return RTCSResource.LoadResource("CVLW_Column_Mass"); }
        }

        /// <summary>
        /// Density
        /// </summary>
        public static string CVLW_Column_Density
        {
            // Column header from CVLW_Column_Density; the density unit texts appear as separate
            // CVLW_Unit keys further down.
            get { return RTCSResource.LoadResource("CVLW_Column_Density"); }
        }
        #endregion

        #region PipingLibWizard

        /// <summary>
        /// CompName
        /// </summary>
        public static string PPLW_Column_CompName
        {
            // Column header from PPLW_Column_CompName for the piping library grid.
            get { return RTCSResource.LoadResource("PPLW_Column_CompName"); }
        }

        /// <summary>
        /// Solidworks Name
        /// </summary>
        public static string PPLW_Column_SWName
        {
            // Column header from PPLW_Column_SWName.
            get { return RTCSResource.LoadResource("PPLW_Column_SWName"); }
        }

        /// <summary>
        /// Location
        /// </summary>
        public static string PPLW_Column_CompLoc
        {
            // Column header from PPLW_Column_CompLoc.
            get { return RTCSResource.LoadResource("PPLW_Column_CompLoc"); }
        }

        /// <summary>
        /// Component Type
        /// </summary>
        public static string PPLW_Column_CompType
        {
            // Column header from PPLW_Column_CompType.
            get { return RTCSResource.LoadResource("PPLW_Column_CompType"); }
        }

        /// <summary>
        /// Component Sub Type
        /// </summary>
        public static string PPLW_Column_CompSubType
        {
            // Column header from PPLW_Column_CompSubType.
            get { return RTCSResource.LoadResource("PPLW_Column_CompSubType"); }
        }

        /// <summary>
        /// Skey
        /// </summary>
        public static string PPLW_Column_Skey
        {
            // Column header from PPLW_Column_Skey.
            get { return RTCSResource.LoadResource("PPLW_Column_Skey"); }
        }

        /// <summary>
        /// Route On Drop
        /// </summary>
        public static string PPLW_Column_RouteOnDrop
        {
            // Column header from PPLW_Column_RouteOnDrop.
            get { return RTCSResource.LoadResource("PPLW_Column_RouteOnDrop"); }
        }

        /// <summary>
        ///No. Config 
        /// </summary>
        public static string PPLW_Column_NoConfig
        {
            // Column header from PPLW_Column_NoConfig.
            get { return RTCSResource.LoadResource("PPLW_Column_NoConfig"); }
        }

        /// <summary>
        /// ConfigName    
        /// </summary>
        public static string PPLW_Column_ConfigName
        {
            // Column header from PPLW_Column_ConfigName.
            get { return RTCSResource.LoadResource("PPLW_Column_ConfigName"); }
        }

        /// <summary>
        /// Part Number
        /// </summary>
        public static string PPLW_Column_PartNum
        {
            // Column header from PPLW_Column_PartNum.
            get { return RTCSResource.LoadResource("PPLW_Column_PartNum"); }
        }

        /// <summary>
        /// Material
        /// </summary>
        public static string PPLW_Column_Material
        {
            // Column header from PPLW_Column_Material.
            get { return RTCSResource.LoadResource("PPLW_Column_Material"); }
        }

        /// <summary>
        /// Manufacturer
        /// </summary>
        public static string PPLW_Column_Manufacturer
        {
            // Column header from PPLW_Column_Manufacturer.
            get { return RTCSResource.LoadResource("PPLW_Column_Manufacturer"); }
        }

        /// <summary>
        /// Description
        /// </summary>
        public static string PPLW_Column_Description
        {
            // Column header from PPLW_Column_Description.
            get { return RTCSResource.LoadResource("PPLW_Column_Description"); }
        }

        /// <summary>
        /// Comment
        /// </summary>
        public static string PPLW_Column_Comment
        {
            // Column header from PPLW_Column_Comment.
            get { return RTCSResource.LoadResource("PPLW_Column_Comment"); }
        }

        /// <summary>
        /// Comp Class
        /// </summary>
        public static string PPLW_Column_CompClass
        {
            // Column header from PPLW_Column_CompClass.
            get { return RTCSResource.LoadResource("PPLW_Column_CompClass"); }
        }

        /// <summary>
        /// Comp Schedule
        /// </summary>
        public static string PPLW_Column_CompSchedule
        {
            // Column header from PPLW_Column_CompSchedule.
            get { return RTCSResource.LoadResource("PPLW_Column_CompSchedule"); }
        }

        /// <summary>
        /// No. CP
        /// </summary>
        public static string PPLW_Column_NoCP
        {
            // Column header from PPLW_Column_NoCP.
            get { return RTCSResource.LoadResource("PPLW_Column_NoCP"); }
        }

        /// <summary>
        /// Name
        /// </summary>
        public static string PPLW_Column_NominalDia
        {
            // The summary reads Name while the key is PPLW_Column_NominalDia; the resource entry
            // under that key decides the caption.
            get { return RTCSResource.LoadResource("PPLW_Column_NominalDia"); }
        }

        /// <summary>
        /// Outer Dia
        /// </summary>
        public static string PPLW_Column_OuterDia
        {
            // Column header from PPLW_Column_OuterDia.
            get { return RTCSResource.LoadResource("PPLW_Column_OuterDia"); }
        }

        /// <summary>
        /// Inner Dia
        /// </summary>
        public static string PPLW_Column_InnerDia
        {
            // Column header from PPLW_Column_InnerDia.
            get { return RTCSResource.LoadResource("PPLW_Column_InnerDia"); }
        }

        /// <summary>
        /// Value
        /// </summary>
        public static string PPLW_Column_ScheduleValue
        {
            // Column header from PPLW_Column_ScheduleValue; PPLW_Column_SpecValue below reads a
            // separate entry.
            get { return RTCSResource.LoadResource("PPLW_Column_ScheduleValue"); }
        }

        /// <summary>
        /// Name
        /// </summary>
        public static string PPLW_Column_CPointName
        {
            // Column header from PPLW_Column_CPointName.
            get { return RTCSResource.LoadResource("PPLW_Column_CPointName"); }
        }

        /// <summary>
        /// Type
        /// </summary>
        public static string PPLW_Column_CPointType
        {
            // Column header from PPLW_Column_CPointType.
            get { return RTCSResource.LoadResource("PPLW_Column_CPointType"); }
        }

        /// <summary>
        /// Diameter
        /// </summary>
        public static string PPLW_Column_Diameter
        {
            // Column header from PPLW_Column_Diameter.
            get { return RTCSResource.LoadResource("PPLW_Column_Diameter"); }
        }

        /// <summary>
        /// Stub Length
        /// </summary>
        public static string PPLW_Column_StubLen
        {
            // Column header from PPLW_Column_StubLen.
            get { return RTCSResource.LoadResource("PPLW_Column_StubLen"); }
        }

        /// <summary>
        /// Spec Field Name
        /// </summary>
        public static string PPLW_Column_SpecFieldName
        {
            // Column header from PPLW_Column_SpecFieldName.
            get { return RTCSResource.LoadResource("PPLW_Column_SpecFieldName"); }
        }

        /// <summary>
        /// Value
        /// </summary>
        public static string PPLW_Column_SpecValue
        {
            // Column header from PPLW_Column_SpecValue.
            get { return RTCSResource.LoadResource("PPLW_Column_SpecValue"); }
        }

        /// <summary>
        /// Port ID
        /// </summary>
        public static string PPLW_Column_PortId
        {
            // Column header from PPLW_Column_PortId.
            get { return RTCSResource.LoadResource("PPLW_Column_PortId"); }
        }
        #endregion
        /// <summary>
        /// Delete
        /// </summary>
        public static string CMM_MenuItem_Delete
        {
            // Context menu text from CMM_MenuItem_Delete.
            get { return RTCSResource.LoadResource("CMM_MenuItem_Delete"); }
        }

        /// <summary>
        /// Insert
        /// </summary>
        public static string CMM_MenuItem_Insert
        {
            // Context menu text from CMM_MenuItem_Insert.
            get { return RTCSResource.LoadResource("CMM_MenuItem_Insert"); }
        }

        /// <summary>
        /// Edit Column Header...
        /// </summary>
        public static string CMM_Menu_EditColumn
        {
            // Menu text from CMM_Menu_EditColumn.
            get { return RTCSResource.LoadResource("CMM_Menu_EditColumn"); }
        }

        /// <summary>
        /// Edit ColumnHeaderText
        /// </summary>
        public static string CMM_ColumnHeader_EditTip
        {
            // Tip text from CMM_ColumnHeader_EditTip.
            get { return RTCSResource.LoadResource("CMM_ColumnHeader_EditTip"); }
        }

        /// <summary>
        /// Input ColumnHeaderText
        /// </summary>
        public static string CMM_ColumnHeader_InputTip
        {
            // Tip text from CMM_ColumnHeader_InputTip.
            get { return RTCSResource.LoadResource("CMM_ColumnHeader_InputTip"); }
        }

        /// <summary>
        /// Cancel edit
        /// </summary>
        public static string CMM_ColumnHeader_CancelTip
        {
            // Tip text from CMM_ColumnHeader_CancelTip.
            get { return RTCSResource.LoadResource("CMM_ColumnHeader_CancelTip"); }
        }

        /// <summary>
        /// Copy
        /// </summary>
        public static string CMM_Menu_Copy
        {
            // Menu text from CMM_Menu_Copy.
            get { return RTCSResource.LoadResource("CMM_Menu_Copy"); }
        }

        /// <summary>
        /// Paste
        /// </summary>
        public static string CMM_Menu_Paste
        {
            // Menu text from CMM_Menu_Paste.
            get { return RTCSResource.LoadResource("CMM_Menu_Paste"); }
        }

        /// <summary>
        /// Cancel Move
        /// </summary>
        public static string CMM_Menu_Undo
        {
            // The key says Undo while the summary describes cancelling a move; callers get
            // whatever is stored under CMM_Menu_Undo.
            get { return RTCSResource.LoadResource("CMM_Menu_Undo"); }
        }

        /// <summary>
        /// Open
        /// </summary>
        public static string CMM_Menu_Open
        {
            // Menu text from CMM_Menu_Open.
            get { return RTCSResource.LoadResource("CMM_Menu_Open"); }
        }

        /// <summary>
        ///  Refresh
        /// </summary>
        public static string CMM_Menu_Refresh
        {
            // Menu text from CMM_Menu_Refresh.
            get { return RTCSResource.LoadResource("CMM_Menu_Refresh"); }
        }

        /// <summary>
        /// Load DataGrid Default
        /// </summary>
        public static string CMM_Menu_LoadDefault
        {
            // Menu text from CMM_Menu_LoadDefault, separate from CMM_String_LoadDefault at the
            // top.
            get { return RTCSResource.LoadResource("CMM_Menu_LoadDefault"); }
        }

        /// <summary>
        /// Tag:
        /// </summary>
        public static string CMM_String_VisioTag
        {
            // Label from CMM_String_VisioTag.
            get { return RTCSResource.LoadResource("CMM_String_VisioTag"); }
        }

        /// <summary>
        /// Red
        /// </summary>
        public static string RTCW_String_Red
        {
            // Colour name from RTCW_String_Red; if callers match it against other text, the match
            // depends on the loaded language.
            get { return RTCSResource.LoadResource("RTCW_String_Red"); }
        }

        /// <summary>
        /// Green
        /// </summary>
        public static string RTCW_String_Green
        {
            // Colour name from RTCW_String_Green.
            get { return RTCSResource.LoadResource("RTCW_String_Green"); }
        }

        /// <summary>
        /// The tag number of the hightlighted component  is the same.
        /// </summary>
        public static string RTCW_String_RedInfor
        {
            // Explanation paired with RTCW_String_Red; RTCW_String_RedInfor_New further down is a
            // separate entry.
            get { return RTCSResource.LoadResource("RTCW_String_RedInfor"); }
        }

        /// <summary>
        /// The specificated tag number can be added.
        /// </summary>
        public static string RTCW_String_GreenInfor
        {
            // Explanation paired with RTCW_String_Green.
            get { return RTCSResource.LoadResource("RTCW_String_GreenInfor"); }
        }

        /// <summary>
        /// Routing Library Manager
        /// </summary>
        public static string MainWnd_Title
        {
            // Main window title from MainWnd_Title; before loading succeeds, this may be the load
            // error text.
            get { return RTCSResource.LoadResource("MainWnd_Title"); }
        }

        /// <summary>
        /// Use RLM to quickly create libraries
        /// </summary>
        public static string MainWnd_Piping_Msg
        {
            // Main window message from MainWnd_Piping_Msg.
            get { return RTCSResource.LoadResource("MainWnd_Piping_Msg"); }
        }

        /// <summary>
        /// Set parameter table to cave tags of piping component
        /// </summary>
        public static string MainWnd_TagMgr_Msg
        {
            // Main window message from MainWnd_TagMgr_Msg.
            get { return RTCSResource.LoadResource("MainWnd_TagMgr_Msg"); }
        }

        /// <summary>
        /// Set default setting files and attributes of function points
        /// </summary>
        public static string MainWnd_RouteOption_Msg
        {
            // Main window message from MainWnd_RouteOption_Msg.
            get { return RTCSResource.LoadResource("MainWnd_RouteOption_Msg"); }
        }

        /// <summary>
        /// Manage libraries, import and export library date to txt or exel file
        /// </summary>
        public static string MainWnd_AdminTool_Msg
        {
            // Main window message from MainWnd_AdminTool_Msg.
            get { return RTCSResource.LoadResource("MainWnd_AdminTool_Msg"); }
        }

        /// <summary>
        /// Create, modify routing units and components
        /// </summary>
        public static string MainWnd_CompWizard_Msg
        {
            // Main window message from MainWnd_CompWizard_Msg.
            get { return RTCSResource.LoadResource("MainWnd_CompWizard_Msg"); }
        }

        /// <summary>
        /// Create, modify cable components
        /// </summary>
        public static string MainWnd_CableWireWizard_Msg
        {
            // Main window message from MainWnd_CableWireWizard_Msg.
            get { return RTCSResource.LoadResource("MainWnd_CableWireWizard_Msg"); }
        }

        /// <summary>
        /// Create, modify component libraries
        /// </summary>
        public static string MainWnd_CompLibWizard_Msg
        {
            // Main window message from MainWnd_CompLibWizard_Msg.
            get { return RTCSResource.LoadResource("MainWnd_CompLibWizard_Msg"); }
        }

        /// <summary>
        /// Create, modify material libraries
        /// </summary>
        public static string MainWnd_CovLibWizard_Msg
        {
            // Main window message from MainWnd_CovLibWizard_Msg.
            get { return RTCSResource.LoadResource("MainWnd_CovLibWizard_Msg"); }
        }

        /// <summary>
        /// Set skey to design 3D models，supply schedule files
        /// </summary>
        public static string MainWnd_SpecDrivenRouting_Msg
        {
            // Main window message from MainWnd_SpecDrivenRouting_Msg; non-ASCII punctuation in the
            // text is passed through unchanged.
            get { return RTCSResource.LoadResource("MainWnd_SpecDrivenRouting_Msg"); }
        }

        #region AdminTool
        /// <summary>
        /// Filter
        /// </summary>
        public static string ADMIN_FilterButton_Tip
        {
            // Tooltip from ADMIN_FilterButton_Tip.
            get { return RTCSResource.LoadResource("ADMIN_FilterButton_Tip"); }
        }

        /// <summary>
        /// Tool
        /// </summary>
        public static string ADMIN_ToolButton_Tip
        {
            // Tooltip from ADMIN_ToolButton_Tip; ADMIN_ToolButton_Tip_1 further down is a separate
            // key.
            get { return RTCSResource.LoadResource("ADMIN_ToolButton_Tip"); }
        }

        /// <summary>
        ///Add Components to Backup Library
        /// </summary>
        public static string ADMIN_AddButton_Tip
        {
            // Tooltip from ADMIN_AddButton_Tip.
            get { return RTCSResource.LoadResource("ADMIN_AddButton_Tip"); }
        }

        #endregion

        #region Components Wizard Edit  
        /// <summary>
        /// Edit
        /// </summary>
        public static string RTCW_ButtonString_EditPoint
        {
            // Button text from RTCW_ButtonString_EditPoint; the three Edit buttons in this region
            // read separate keys.
            get { return RTCSResource.LoadResource("RTCW_ButtonString_EditPoint"); }
        }

        /// <summary>
        /// Del
        /// </summary>
        public static string RTCW_ButtonString_DeletePoint
        {
            // Button text from RTCW_ButtonString_DeletePoint.
            get { return RTCSResource.LoadResource("RTCW_ButtonString_DeletePoint"); }
        }

        /// <summary>
        /// Edit
        /// </summary>
        public static string RTCW_ButtonString_EditGeometry
        {
            // Button text from RTCW_ButtonString_EditGeometry.
            get { return RTCSResource.LoadResource("RTCW_ButtonString_EditGeometry"); }
        }

        /// <summary>
        /// Del
        /// </summary>
        public static string RTCW_ButtonString_DelGeometry
        {
            // Button text from RTCW_ButtonString_DelGeometry.
            get { return RTCSResource.LoadResource("RTCW_ButtonString_DelGeometry"); }
        }

        /// <summary>
        /// Edit
        /// </summary>
        public static string RTCW_ButtonString_EditMate
        {
            // Button text from RTCW_ButtonString_EditMate.
            get { return RTCSResource.LoadResource("RTCW_ButtonString_EditMate"); }
        }
        /// <summary>
        /// Del
        /// </summary>
        public static string RTCW_ButtonString_DeleteMate
        {
            // Button text from RTCW_ButtonString_DeleteMate.
            get { return RTCSResource.LoadResource("RTCW_ButtonString_DeleteMate"); }
        }
        /// <summary>
        /// Edit this geometry
        /// </summary>
        public static string RTCW_EditBtn_ToolTip
        {
            // Tooltip from RTCW_EditBtn_ToolTip.
            get { return RTCSResource.LoadResource("RTCW_EditBtn_ToolTip"); }
        }
        /// <summary>
        /// Delete this geometry
        /// </summary>
        public static string RTCW_DelBtn_ToolTip
        {
            // Tooltip from RTCW_DelBtn_ToolTip.
            get { return RTCSResource.LoadResource("RTCW_DelBtn_ToolTip"); }
        }
        /// <summary>
        /// Skeys not used:
        /// </summary>
        public static string RTCW_RemainSkey_LabelString
        {
            // Label from RTCW_RemainSkey_LabelString.
            get { return RTCSResource.LoadResource("RTCW_RemainSkey_LabelString"); }
        }
        /// <summary>
        /// Add to Tag
        /// </summary>
        public static string RTTP_String_AddToTag
        {
            // Text from RTTP_String_AddToTag.
            get { return RTCSResource.LoadResource("RTTP_String_AddToTag"); }
        }
        #endregion

        #region AdminTool Copy Library

        /// <summary>
        /// Comp Type
        /// </summary>
        public static string Admin_ColumnName_CompType
        {
            // Grid header from Admin_ColumnName_CompType; the mixed-case Admin prefix must match
            // the resource property exactly.
            get { return RTCSResource.LoadResource("Admin_ColumnName_CompType"); }
        }

        /// <summary>
        /// Comp Sub Type
        /// </summary>
        public static string Admin_ColumnName_CompSubType
        {
            // Grid header from Admin_ColumnName_CompSubType.
            get { return RTCSResource.LoadResource("Admin_ColumnName_CompSubType"); }
        }

        /// <summary>
        /// Skey
        /// </summary>
        public static string Admin_ColumnName_Skey
        {
            // Grid header from Admin_ColumnName_Skey.
            get { return RTCSResource.LoadResource("Admin_ColumnName_Skey"); }
        }

        /// <summary>
        /// Component Name
        /// </summary>
        public static string Admin_ColumnName_CompName
        {
            // Grid header from Admin_ColumnName_CompName.
            get { return RTCSResource.LoadResource("Admin_ColumnName_CompName"); }
        }

        /// <summary>
        /// Config Name
        /// </summary>
        public static string Admin_ColumnName_ConfigName
        {
            // Grid header from Admin_ColumnName_ConfigName.
            get { return RTCSResource.LoadResource("Admin_ColumnName_ConfigName"); }
        }

        /// <summary>
        /// Size
        /// </summary>
        public static string Admin_ColumnName_Size
        {
            // Grid header from Admin_ColumnName_Size.
            get { return RTCSResource.LoadResource("Admin_ColumnName_Size"); }
        }

        /// <summary>
        /// Path
        /// </summary>
        public static string Admin_ColumnName_Path
        {
            // Grid header from Admin_ColumnName_Path.
            get { return RTCSResource.LoadResource("Admin_ColumnName_Path"); }
        }

        /// <summary>
        /// Schedule
        /// </summary>
        public static string Admin_ColumnName_Schedule
        {
            // Grid header from Admin_ColumnName_Schedule.
            get { return RTCSResource.LoadResource("Admin_ColumnName_Schedule"); }
        }

        /// <summary>
        /// Class
        /// </summary>
        public static string Admin_ColumnName_Class
        {
            // Grid header from Admin_ColumnName_Class.
            get { return RTCSResource.LoadResource("Admin_ColumnName_Class"); }
        }

        /// <summary>
        /// Part Number
        /// </summary>
        public static string Admin_ColumnName_PartNum
        {
            // Grid header from Admin_ColumnName_PartNum.
            get { return RTCSResource.LoadResource("Admin_ColumnName_PartNum"); }
        }

        /// <summary>
        /// Description
        /// </summary>
        public static string Admin_ColumnName_Description
        {
            // Grid header from Admin_ColumnName_Description.
            get { return RTCSResource.LoadResource("Admin_ColumnName_Description"); }
        }

        /// <summary>
        /// Material
        /// </summary>
        public static string Admin_ColumnName_Material
        {
            // Grid header from Admin_ColumnName_Material.
            get { return RTCSResource.LoadResource("Admin_ColumnName_Material"); }
        }

        /// <summary>
        /// Manufacturer
        /// </summary>
        public static string Admin_ColumnName_Manufacturer
        {
            // Grid header from Admin_ColumnName_Manufacturer.
            get { return RTCSResource.LoadResource("Admin_ColumnName_Manufacturer"); }
        }

        /// <summary>
        /// Tag Parse Scheme (*.xml)
        /// </summary>
        public static string RTOP_RTFILE_TagLib
        {
            // File filter or title text from RTOP_RTFILE_TagLib, grouped here with the admin
            // headers but read the same way as the other RTOP_RTFILE keys.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_TagLib"); }
        }
        #endregion

        #region Type property Edit
        /// <summary>
        /// CompType
        /// </summary>
        public static string Admin_TypeEditorUI_ColumnName_CompType
        {
            // Header from Admin_TypeEditorUI_ColumnName_CompType, separate from
            // Admin_ColumnName_CompType.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_CompType"); }
        }

        /// <summary>
        /// CompSubType
        /// </summary>
        public static string Admin_TypeEditorUI_ColumnName_CompSubType
        {
            // Header from Admin_TypeEditorUI_ColumnName_CompSubType.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_CompSubType"); }
        }

        /// <summary>
        /// VisioName
        /// </summary>
        public static string Admin_TypeEditorUI_ColumnName_VisioName
        {
            // Header from Admin_TypeEditorUI_ColumnName_VisioName.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_VisioName"); }
        }

        /// <summary>
        /// UserName
        /// </summary>
        public static string Admin_TypeEditorUI_ColumnName_UserName
        {
            // Header from Admin_TypeEditorUI_ColumnName_UserName.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_UserName"); }
        }

        /// <summary>
        /// ThrdPartyName1
        /// </summary>
        public static string Admin_TypeEditorUI_ColumnName_ThrdPartyName1
        {
            // Numbered header key ThrdPartyName1; the digit belongs to the key.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_ThrdPartyName1"); }
        }

        /// <summary>
        /// ThrdPartyName2
        /// </summary>
        public static string Admin_TypeEditorUI_ColumnName_ThrdPartyName2
        {
            // Numbered header key ThrdPartyName2, read exactly like the first.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_ThrdPartyName2"); }
        }

        /// <summary>
        /// CompName
        /// </summary>
        public static string Admin_TypeEditorUI_ColumnName_CompName
        {
            // Header from Admin_TypeEditorUI_ColumnName_CompName.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_CompName"); }
        }

        /// <summary>
        /// CompPath
        /// </summary>
        public static string Admin_TypeEditorUI_ColumnName_CompPath
        {
            // Header from Admin_TypeEditorUI_ColumnName_CompPath.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_CompPath"); }
        }

        /// <summary>
        /// km
        /// </summary>
        public static string CMM_Unit_KM
        {
            // Unit label from CMM_Unit_KM; no conversion is done here, only the label is supplied.
            get { return RTCSResource.LoadResource("CMM_Unit_KM"); }
        }

        /// <summary>
        /// m
        /// </summary>
        /// <returns></returns>
        public static string CMM_Unit_M
        {
            // Unit label from CMM_Unit_M; the returns tag in its summary has no bearing on this
            // property.
            get { return RTCSResource.LoadResource("CMM_Unit_M"); }
        }

        /// <summary>
        /// Upload
        /// </summary>
        public static string CMM_Button_Upload
        {
            // Button text from CMM_Button_Upload.
            get { return RTCSResource.LoadResource("CMM_Button_Upload"); }
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        public static string CMM_Button_Upload_ToolTip
        {
            // Tooltip from CMM_Button_Upload_ToolTip, read like the other keys.
            get { return RTCSResource.LoadResource("CMM_Button_Upload_ToolTip"); }
        }

        /// <summary>
        /// mm
        /// </summary>
        public static string CMM_Unit_MM
        {
            // Unit label from CMM_Unit_MM.
            get { return RTCSResource.LoadResource("CMM_Unit_MM"); }
        }

        /// <summary>
        /// in
        /// </summary>
        public static string CMM_Unit_Inch
        {
            // Unit label from CMM_Unit_Inch.
            get { return RTCSResource.LoadResource("CMM_Unit_Inch"); }
        }

        /// <summary>
        /// cm
        /// </summary>
        public static string CMM_Unit_CM
        {
            // Unit label from CMM_Unit_CM.
            get { return RTCSResource.LoadResource("CMM_Unit_CM"); }
        }

        /// <summary>
        /// ft
        /// </summary>
        public static string CMM_Unit_In
        {
            // The displayed text is whatever the library stores under CMM_Unit_In; the getter does
            // not interpret it.
            get { return RTCSResource.LoadResource("CMM_Unit_In"); }
        }

        /// <summary>
        /// meter
        /// </summary>
        public static string CMM_Unit_Meter
        {
            // Unit label from CMM_Unit_Meter, separate from the shorter CMM_Unit_M.
            get { return RTCSResource.LoadResource("CMM_Unit_Meter"); }
        }

        /// <summary>
        /// kg
        /// </summary>
        public static string CLIB_Unit_KG
        {
            // Mass unit label from CLIB_Unit_KG.
            get { return RTCSResource.LoadResource("CLIB_Unit_KG"); }
        }

        /// <summary>
        /// g
        /// </summary>
        public static string CLIB_Unit_GRAM
        {
            // Mass unit label from CLIB_Unit_GRAM.
            get { return RTCSResource.LoadResource("CLIB_Unit_GRAM"); }
        }

        /// <summary>
        /// mg
        /// </summary>
        public static string CLIB_Unit_MG
        {
            // Mass unit label from CLIB_Unit_MG.
            get { return RTCSResource.LoadResource("CLIB_Unit_MG"); }
        }
        
        /// <summary>
        /// pounds
        /// </summary>
        public static string CLIB_Unit_LB
        {
            // Mass unit label from CLIB_Unit_LB.
            get { return RTCSResource.LoadResource("CLIB_Unit_LB"); }
        }

        /// <summary>
        /// Combo
        /// </summary>
        public static string CLIB_Unit_Combo
        {
            // Text from CLIB_Unit_Combo.
            get { return RTCSResource.LoadResource("CLIB_Unit_Combo"); }
        }

        /// <summary>
        /// Update
        /// </summary>
        public static string Admin_ApplyBtn_ToolTip
        {
            // Tooltip from Admin_ApplyBtn_ToolTip.
            get { return RTCSResource.LoadResource("Admin_ApplyBtn_ToolTip"); }
        }

        /// <summary>
        /// Unit
        /// </summary>
        public static string CMM_GroupBox_Unit
        {
            // Group box header from CMM_GroupBox_Unit.
            get { return RTCSResource.LoadResource("CMM_GroupBox_Unit"); }
        }

        /// <summary>
        /// Change Unit
        /// </summary>
        public static string CMM_ProgressBar_PathTooltip
        {
            // Tooltip from CMM_ProgressBar_PathTooltip; the key name and the summary differ, and
            // the key decides.
            get { return RTCSResource.LoadResource("CMM_ProgressBar_PathTooltip"); }
        }

        /// <summary>
        /// Offset Elbows with Distance
        /// </summary>
        public static string CMM_String_ConduitElbows
        {
            // Text from CMM_String_ConduitElbows.
            get { return RTCSResource.LoadResource("CMM_String_ConduitElbows"); }
        }

        /// <summary>
        /// create an axis of rotation for a branch
        /// </summary>
        public static string RTCW_AxisOfRotation_TextBlockTip
        {
            // Tip text from RTCW_AxisOfRotation_TextBlockTip.
            get { return RTCSResource.LoadResource("RTCW_AxisOfRotation_TextBlockTip"); }
        }

        /// <summary>
        /// define orientation of the parent pipe. It is required to define O-let angle. It is the preferred method
        /// </summary>
        public static string RTCW_Vertical_TextBlockTip
        {
            // Long tip text from RTCW_Vertical_TextBlockTip, returned whole.
            get { return RTCSResource.LoadResource("RTCW_Vertical_TextBlockTip"); }
        }

        /// <summary>
        /// CWLocked in the design table
        /// </summary>
        public static string RTCW_Warning_LockedInDesignTable
        {
            // Warning text from RTCW_Warning_LockedInDesignTable.
            get { return RTCSResource.LoadResource("RTCW_Warning_LockedInDesignTable"); }
        }

        /// <summary>
        /// Thin Sweep
        /// </summary>
        public static string RTCW_GeometryTypeName_ThinSweep
        {
            // Geometry type name from RTCW_GeometryTypeName_ThinSweep, separate from
            // RTCW_FuncPoint_ThinSweep below.
            get { return RTCSResource.LoadResource("RTCW_GeometryTypeName_ThinSweep"); }
        }

        /// <summary>
        /// defines a thin sweep feature which creates a duct-like shape along the preview-defined path. The section of duct is defined in a sketch perpendicular to the path at the start point of the path.
        /// </summary>
        public static string CMM_ThinSweep_AddTip
        {
            // Long tip from CMM_ThinSweep_AddTip, returned as stored.
            get { return RTCSResource.LoadResource("CMM_ThinSweep_AddTip"); }
        }

        /// <summary>
        /// Tube
        /// </summary>
        public static string CMM_String_Tube
        {
            // Text from CMM_String_Tube.
            get { return RTCSResource.LoadResource("CMM_String_Tube"); }
        }

        /// <summary>
        /// ADD 3DSketch -- FIRST THE OBJECT GEOMETRY MUST BE ADDED
        /// </summary>
        public static string RTCW_ADD_3DSketch_FIRST
        {
            // Text from RTCW_ADD_3DSketch_FIRST; the capitals in the summary come from the stored
            // resource.
            get { return RTCSResource.LoadResource("RTCW_ADD_3DSketch_FIRST"); }
        }

        /// <summary>
        /// The Switch to set if the sketch to be used for axis of rotation is a construction view.
        /// </summary>
        public static string RTCW_Set_Construction
        {
            // Text from RTCW_Set_Construction.
            get { return RTCSResource.LoadResource("RTCW_Set_Construction"); }
        }

        /// <summary>
        /// Outer Diameter
        /// </summary>
        public static string CVLW_Column_OuterDiameter
        {
            // Column header from CVLW_Column_OuterDiameter.
            get { return RTCSResource.LoadResource("CVLW_Column_OuterDiameter"); }
        }

        /// <summary>
        /// Cost
        /// </summary>
        public static string CVLW_Column_Cost
        {
            // Column header from CVLW_Column_Cost.
            get { return RTCSResource.LoadResource("CVLW_Column_Cost"); }
        }

        /// <summary>
        /// Description
        /// </summary>
        public static string CVLW_Column_Description
        {
            // Column header from CVLW_Column_Description.
            get { return RTCSResource.LoadResource("CVLW_Column_Description"); }
        }

        /// <summary>
        /// Rotation Axis
        /// </summary>
        public static string RTCW_FuncPoint_ClipAxis
        {
            // Function point name from RTCW_FuncPoint_ClipAxis.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_ClipAxis"); }
        }

        /// <summary>
        /// Axis for rotation
        /// </summary>
        public static string RTCW_FuncPoint_AxisOfRotation
        {
            // Function point name from RTCW_FuncPoint_AxisOfRotation.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_AxisOfRotation"); }
        }

        /// <summary>
        /// Branch Axis
        /// </summary>
        public static string RTCW_FuncPoint_Vertical
        {
            // Function point name from RTCW_FuncPoint_Vertical.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_Vertical"); }
        }

        /// <summary>
        /// O-let Axis
        /// </summary>
        public static string RTCW_FuncPoint_OLetAxis
        {
            // Function point name from RTCW_FuncPoint_OLetAxis.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_OLetAxis"); }
        }

        /// <summary>
        /// Alignment Axis
        /// </summary>
        public static string RTCW_FuncPoint_AlignmentAxis
        {
            // Function point name from RTCW_FuncPoint_AlignmentAxis.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_AlignmentAxis"); }
        }

        /// <summary>
        /// Filter Wizard
        /// </summary>
        public static string RTCW_FuncPoint_FilterSketch
        {
            // Function point name from RTCW_FuncPoint_FilterSketch.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch"); }
        }

        /// <summary>
        /// Pipe Sketch
        /// </summary>
        public static string RTCW_FuncPoint_PipeSketch
        {
            // Function point name from RTCW_FuncPoint_PipeSketch.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch"); }
        }

        /// <summary>
        /// Elbow filleted arc
        /// </summary>
        public static string RTCW_FuncPoint_ElbowArc
        {
            // Function point name from RTCW_FuncPoint_ElbowArc.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc"); }
        }

        /// <summary>
        /// Inner Diameter
        /// </summary>
        public static string RTCW_FuncPoint_InnerDiameter_PipeSketch
        {
            // One of several inner-diameter keys that share summary text; each can hold different
            // text per sketch type.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter_PipeSketch"); }
        }

        /// <summary>
        /// Outer Diameter
        /// </summary>
        public static string RTCW_FuncPoint_OuterDiameter
        {
            // Function point name from RTCW_FuncPoint_OuterDiameter.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter"); }
        }

        /// <summary>
        /// Inner Diameter
        /// </summary>
        public static string RTCW_FuncPoint_InnerDiameter_FilterSketch
        {
            // Inner-diameter key specific to the filter sketch.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter_FilterSketch"); }
        }

        /// <summary>
        /// Inner Diameter
        /// </summary>
        public static string RTCW_FuncPoint_InnerDiameter
        {
            // Generic inner-diameter key, separate from its pipe-sketch and filter-sketch
            // variants.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter"); }
        }

        /// <summary>
        /// Outer Diameter
        /// </summary>
        public static string RTCW_FuncPoint_OuterDiameter_FilterSketch
        {
            // Outer-diameter key specific to the filter sketch.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter_FilterSketch"); }
        }

        /// <summary>
        /// Pipe ID
        /// </summary>
        public static string RTCW_FuncPoint_NominalDiameter_FilterSketch
        {
            // Key RTCW_FuncPoint_NominalDiameter_FilterSketch; the returned text comes from the
            // resource, not from the property name.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_NominalDiameter_FilterSketch"); }
        }

        /// <summary>
        /// O.D. of Branch Pipe
        /// </summary>
        public static string RTCW_FuncPoint_ODofBranchPipe_PipeSketch
        {
            // Key for the branch pipe outer diameter in the pipe sketch.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_ODofBranchPipe_PipeSketch"); }
        }

        /// <summary>
        /// Bend Angle
        /// </summary>
        public static string RTCW_FuncPoint_BendAngle_ElbowArc
        {
            // Bend angle text for the elbow arc; RTCW_FuncPoint_BendAngle below is separate.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_BendAngle_ElbowArc"); }
        }

        /// <summary>
        /// Bend Angle
        /// </summary>
        public static string RTCW_FuncPoint_BendAngle
        {
            // Generic bend angle key.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_BendAngle"); }
        }

        /// <summary>
        /// Bend Radius gap
        /// </summary>
        public static string RTCW_FuncPoint_BendRadius_ElbowArc
        {
            // Bend radius text for the elbow arc.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_BendRadius_ElbowArc"); }
        }

        /// <summary>
        /// Bend Radius gap
        /// </summary>
        public static string RTCW_FuncPoint_BendRadius
        {
            // Generic bend radius key.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_BendRadius"); }
        }

        /// <summary>
        /// Length
        /// </summary>
        public static string RTCW_FuncPoint_Length_Extrusion
        {
            // Length text for extrusion.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_Length_Extrusion"); }
        }

        /// <summary>
        /// Length
        /// </summary>
        public static string RTCW_FuncPoint_Length
        {
            // Generic length key.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_Length"); }
        }

        /// <summary>
        /// Coordinate System
        /// </summary>
        public static string RTCW_FuncPoint_CoordinateSystem
        {
            // Function point name from RTCW_FuncPoint_CoordinateSystem.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_CoordinateSystem"); }
        }

        /// <summary>
        /// Extrusion
        /// </summary>
        public static string RTCW_FuncPoint_Extrusion
        {
            // Function point name from RTCW_FuncPoint_Extrusion.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion"); }
        }

        /// <summary>
        /// Thin Sweep
        /// </summary>
        public static string RTCW_FuncPoint_ThinSweep
        {
            // Function point name from RTCW_FuncPoint_ThinSweep.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_ThinSweep"); }
        }

        /// <summary>
        /// O.D. of Branch Pipe
        /// </summary>
        public static string RTCW_FuncPoint_ODofBranchPipe
        {
            // Generic branch pipe outer diameter key.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_ODofBranchPipe"); }
        }

        /// <summary>
        /// Coupling
        /// </summary>
        public static string RTCW_FuncPoint_NominalDiameter
        {
            // The returned text comes from key RTCW_FuncPoint_NominalDiameter, whatever the
            // summary above says.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_NominalDiameter"); }
        }

        public static string RTOP_RTSETTING_CheckPath
        {
            // Reads RTOP_RTSETTING_CheckPath; trailing spaces after the statement have no effect.
            get { return RTCSResource.LoadResource("RTOP_RTSETTING_CheckPath"); }       
        }

        public static string RTCW_BTN_CreateDesignLib
        {
            // Button text from RTCW_BTN_CreateDesignLib.
            get { return RTCSResource.LoadResource("RTCW_BTN_CreateDesignLib"); }   
        }

        public static string RTCW_CompAttri_CheckDesignTable
        {
            // Text from RTCW_CompAttri_CheckDesignTable.
            get { return RTCSResource.LoadResource("RTCW_CompAttri_CheckDesignTable"); }       
        }

        public static string RTOP_BtnTooltip_RTLib
        {
            // Tooltip from RTOP_BtnTooltip_RTLib, separate from the RTOP_RTFILE_RTLib filter text.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_RTLib"); }       
        }

        public static string RTOP_BtnTooltip_RTTemplate
        {
            // Tooltip from RTOP_BtnTooltip_RTTemplate.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_RTTemplate"); }       
        }

        public static string MainWnd_Tab_RouteProperties
        {
            // Tab header from MainWnd_Tab_RouteProperties.
            get { return RTCSResource.LoadResource("MainWnd_Tab_RouteProperties"); }       
        }

        public static string Msg_Mismatched_Schedules
        {
            // Message text from Msg_Mismatched_Schedules; Msg_Mismatched_ElbowSchedules is
            // separate.
            get { return RTCSResource.LoadResource("Msg_Mismatched_Schedules"); }       
        }

        public static string Msg_RouteProperties_Save
        {
            // Message from Msg_RouteProperties_Save.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_Save"); }       
        }

        /// <summary>
        /// Splice
        /// </summary>
        public static string CMM_String_Splice
        {
            // Text from CMM_String_Splice, separate from CLIB_TerminationType_Splice.
            get { return RTCSResource.LoadResource("CMM_String_Splice"); }
        }

        public static string Msg_RouteProperties_Delete
        {
            // Message from Msg_RouteProperties_Delete.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_Delete"); }       
        }
        
        public static string Msg_RouteProperties_SelectDelete
        {
            // Message from Msg_RouteProperties_SelectDelete.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_SelectDelete"); }       
        }

        public static string Msg_RouteProperties_DeleteDefault
        {
            // Message from Msg_RouteProperties_DeleteDefault.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_DeleteDefault"); }       
        }

        public static string Msg_RouteProperties_DeleteComplete
        {
            // Message from Msg_RouteProperties_DeleteComplete.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_DeleteComplete"); }       
        }

        public static string Msg_RouteProperties_SpecifyNewName
        {
            // Message from Msg_RouteProperties_SpecifyNewName.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_SpecifyNewName"); }       
        }

        public static string Msg_RouteProperties_SpecifyDifferentNewName
        {
            // Message from Msg_RouteProperties_SpecifyDifferentNewName.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_SpecifyDifferentNewName"); }       
        }

        public static string Msg_RouteProperties_BrowsePipe
        {
            // Message from Msg_RouteProperties_BrowsePipe.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_BrowsePipe"); }       
        }

        public static string Msg_RouteProperties_BrowseCoupling
        {
            // Message from Msg_RouteProperties_BrowseCoupling.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_BrowseCoupling"); }      
        }

        public static string Msg_RouteProperties_SpecifyWeldGap
        {
            // Message from Msg_RouteProperties_SpecifyWeldGap.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_SpecifyWeldGap"); }      
        }

        public static string Msg_RouteProperties_SpecifyStdLength
        {
            // Message from Msg_RouteProperties_SpecifyStdLength.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_SpecifyStdLength"); }      
        }

        public static string Msg_RouteProperties_BrowseDefaultElbow
        {
            // Message from Msg_RouteProperties_BrowseDefaultElbow.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_BrowseDefaultElbow"); }       
        }

        /// <summary>
        ///  Message when adding a Default Elbow that already exists
        /// </summary>
        public static string Msg_RouteProperties_ElbowAlreadyAddedAsDefault
        {
            // Message from Msg_RouteProperties_ElbowAlreadyAddedAsDefault.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_ElbowAlreadyAddedAsDefault"); }      
        }

        /// <summary>
        /// Message asking if user wants to Replace an elbwow already installed
        /// </summary>
        public static string Msg_RouteProperties_AskElbowAddAsDefault
        {
            // Shares its summary with Msg_RouteProperties_AskReplaceElbow, but the two keys hold
            // separate texts.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_AskElbowAddAsDefault"); }        
        }

        /// <summary>
        /// Message asking if user wants to Replace an elbwow already installed
        /// </summary>
        public static string Msg_RouteProperties_AskReplaceElbow
        {
            // Message from Msg_RouteProperties_AskReplaceElbow.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_AskReplaceElbow"); }       
        }

        /// <summary>
        ///  Message when adding a Default Elbow that already exists as a Custom Elbow
        /// </summary>
        public static string Msg_RouteProperties_ElbowAlreadyAddedAsCustom
        {
            // Message from Msg_RouteProperties_ElbowAlreadyAddedAsCustom.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_ElbowAlreadyAddedAsCustom"); }       
        }

        /// <summary>
        ///  Message when adding a Custom Elbow which has same angle as Default Elbow
        /// </summary>
        public static string Msg_RouteProperties_ElbowAngleAlreadyAddedAsDefault
        {
            // Message from Msg_RouteProperties_ElbowAngleAlreadyAddedAsDefault.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_ElbowAngleAlreadyAddedAsDefault"); }     
        }

        /// <summary>
        ///  Message for mismatched Elbow Schedules
        /// </summary>
        public static string Msg_Mismatched_ElbowSchedules
        {
            // Message from Msg_Mismatched_ElbowSchedules.
            get { return RTCSResource.LoadResource("Msg_Mismatched_ElbowSchedules"); }       
        }

        public static string Msg_RouteProperties_BrowsePipeFirst
        {
            // Message from Msg_RouteProperties_BrowsePipeFirst.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_BrowsePipeFirst"); }        
        }

        public static string Msg_RouteProperties_BrowseDefElbowFirst
        {
            // Message from Msg_RouteProperties_BrowseDefElbowFirst.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_BrowseDefElbowFirst"); }       
        }

        public static string Label_RouteProperties_SelectTemplate
        {
            // Label from Label_RouteProperties_SelectTemplate.
            get { return RTCSResource.LoadResource("Label_RouteProperties_SelectTemplate"); }       
        }

        public static string Button_RouteProperties_AddNew
        {
            // Button text from Button_RouteProperties_AddNew.
            get { return RTCSResource.LoadResource("Button_RouteProperties_AddNew"); }       
        }

        public static string Button_RouteProperties_Copy
        {
            // Button text from Button_RouteProperties_Copy.
            get { return RTCSResource.LoadResource("Button_RouteProperties_Copy"); }       
        }

        public static string Button_RouteProperties_Delete
        {
            // Button text from Button_RouteProperties_Delete.
            get { return RTCSResource.LoadResource("Button_RouteProperties_Delete"); }      
        }

        public static string Button_RouteProperties_WeldGap
        {
            // Button text from Button_RouteProperties_WeldGap.
            get { return RTCSResource.LoadResource("Button_RouteProperties_WeldGap"); }       
        }

        public static string Button_RouteProperties_StdLength
        {
            // Button text from Button_RouteProperties_StdLength.
            get { return RTCSResource.LoadResource("Button_RouteProperties_StdLength"); }       
        }

        public static string Button_RouteProperties_Coupling
        {
            // Button text from Button_RouteProperties_Coupling.
            get { return RTCSResource.LoadResource("Button_RouteProperties_Coupling"); }      
        }

        public static string GroupBox_RouteProperties_Pipe
        {
            // Group box header from GroupBox_RouteProperties_Pipe.
            get { return RTCSResource.LoadResource("GroupBox_RouteProperties_Pipe"); }       
        }

        public static string GroupBox_RouteProperties_BendsElbows
        {
            // Group box header from GroupBox_RouteProperties_BendsElbows.
            get { return RTCSResource.LoadResource("GroupBox_RouteProperties_BendsElbows"); }       
        }

        public static string GroupBox_RouteProperties_PipeSizes
        {
            // Group box header from GroupBox_RouteProperties_PipeSizes.
            get { return RTCSResource.LoadResource("GroupBox_RouteProperties_PipeSizes"); }       
        }

        public static string GroupBox_RouteProperties_SettingsFile
        {
            // Group box header from GroupBox_RouteProperties_SettingsFile.
            get { return RTCSResource.LoadResource("GroupBox_RouteProperties_SettingsFile"); }       
        }

        public static string Button_RouteProperties_SizeRange
        {
            // Text from Button_RouteProperties_SizeRange.
            get { return RTCSResource.LoadResource("Button_RouteProperties_SizeRange"); }       
        }

        public static string Button_RouteProperties_UseSchedule
        {
            // Text from Button_RouteProperties_UseSchedule.
            get { return RTCSResource.LoadResource("Button_RouteProperties_UseSchedule"); }       
        }

        public static string Label_RouteProperties_SizeMin
        {
            // Label from Label_RouteProperties_SizeMin.
            get { return RTCSResource.LoadResource("Label_RouteProperties_SizeMin"); }       
        }

        public static string Label_RouteProperties_SizeMax
        {
            // Label from Label_RouteProperties_SizeMax.
            get { return RTCSResource.LoadResource("Label_RouteProperties_SizeMax"); }       
        }

        public static string Label_RouteProperties_Searchbyname
        {
            // Label from Label_RouteProperties_Searchbyname; the lowercase in the key must match
            // the resource.
            get { return RTCSResource.LoadResource("Label_RouteProperties_Searchbyname"); }       
        }

        public static string CMM_ROUTING_DB_INVALID
        {
            // Message from CMM_ROUTING_DB_INVALID.
            get { return RTCSResource.LoadResource("CMM_ROUTING_DB_INVALID"); }       
        }

        public static string Label_RouteProperties_Schedule
        {
            // Label from Label_RouteProperties_Schedule.
            get { return RTCSResource.LoadResource("Label_RouteProperties_Schedule"); }       
        }

        public static string Label_RouteProperties_DefaultElbow
        {
            // Label from Label_RouteProperties_DefaultElbow.
            get { return RTCSResource.LoadResource("Label_RouteProperties_DefaultElbow"); }       
        }

        public static string Label_RouteProperties_CustomElbow
        {
            // Label from Label_RouteProperties_CustomElbow.
            get { return RTCSResource.LoadResource("Label_RouteProperties_CustomElbow"); }       
        }

        public static string Label_RouteProperties_RadioUseElbow
        {
            // Radio caption from Label_RouteProperties_RadioUseElbow.
            get { return RTCSResource.LoadResource("Label_RouteProperties_RadioUseElbow"); }       
        }

        public static string Label_RouteProperties_RadioFormBend
        {
            // Radio caption from Label_RouteProperties_RadioFormBend.
            get { return RTCSResource.LoadResource("Label_RouteProperties_RadioFormBend"); }       
        }

        public static string Msg_RouteProperties_CancelButton
        {
            // Text from Msg_RouteProperties_CancelButton.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_CancelButton"); }       
        }

        public static string Msg_RouteProperties_OkButton
        {
            // Text from Msg_RouteProperties_OkButton, separate from CMM_String_OK.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_OkButton"); }       
        }

        public static string Msg_RouteProperties_TemplateSelectionChanged
        {
            // Message from Msg_RouteProperties_TemplateSelectionChanged.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_TemplateSelectionChanged"); }       
        }

        public static string RouteProperties_Default_FileName
        {
            // A default file name taken from the resource, so it varies with the loaded language;
            // an empty result gives an empty name.
            get { return RTCSResource.LoadResource("RouteProperties_Default_FileName"); }       
        }

        public static string RouteProperties_Title_Export
        {
            // Dialog title from RouteProperties_Title_Export.
            get { return RTCSResource.LoadResource("RouteProperties_Title_Export"); }       
        }

        public static string RouteProperties_Import_Success
        {
            // Message from RouteProperties_Import_Success.
            get { return RTCSResource.LoadResource("RouteProperties_Import_Success"); }       
        }

        public static string RouteProperties_Import_Warning
        {
            // Message from RouteProperties_Import_Warning.
            get { return RTCSResource.LoadResource("RouteProperties_Import_Warning"); }       
        }

        public static string RouteProperties_Save_Warning
        {
            // Message from RouteProperties_Save_Warning.
            get { return RTCSResource.LoadResource("RouteProperties_Save_Warning"); }       
        }

        public static string Button_RouteProperties_Import
        {
            // Button text from Button_RouteProperties_Import.
            get { return RTCSResource.LoadResource("Button_RouteProperties_Import"); }       
        }

        public static string Button_RouteProperties_Export
        {
            // Button text from Button_RouteProperties_Export.
            get { return RTCSResource.LoadResource("Button_RouteProperties_Export"); }       
        }

        public static string Msg_RouteProperties_SpecifySizeMin
        {
            // Message from Msg_RouteProperties_SpecifySizeMin.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_SpecifySizeMin"); }       
        }

        public static string Msg_RouteProperties_SpecifySizeMax
        {
            // Message from Msg_RouteProperties_SpecifySizeMax.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_SpecifySizeMax"); }       
        }

        public static string Msg_RouteProperties_WarningSizeMin
        {
            // Message from Msg_RouteProperties_WarningSizeMin.
            get { return RTCSResource.LoadResource("Msg_RouteProperties_WarningSizeMin"); }       
        }

        public static string RouteProperties_Export_Success
        {
            // Message from RouteProperties_Export_Success.
            get { return RTCSResource.LoadResource("RouteProperties_Export_Success"); }       
        }

        public static string Label_RouteProperties_RadioPromptSelection
        {
            // Radio caption from Label_RouteProperties_RadioPromptSelection.
            get { return RTCSResource.LoadResource("Label_RouteProperties_RadioPromptSelection"); }       
        }

        public static string Label_RouteProperties_RadioButtonInside
        {
            // Radio caption from Label_RouteProperties_RadioButtonInside.
            get { return RTCSResource.LoadResource("Label_RouteProperties_RadioButtonInside"); }       
        }

        public static string Label_RouteProperties_RadioButtonCenterLine
        {
            // Radio caption from Label_RouteProperties_RadioButtonCenterLine.
            get { return RTCSResource.LoadResource("Label_RouteProperties_RadioButtonCenterLine"); }       
        }

        public static string Label_RouteProperties_AcceptButton
        {
            // Button label from Label_RouteProperties_AcceptButton.
            get { return RTCSResource.LoadResource("Label_RouteProperties_AcceptButton"); }       
        }

        public static string Label_RouteProperties_SelectComponent
        {
            // Label from Label_RouteProperties_SelectComponent.
            get { return RTCSResource.LoadResource("Label_RouteProperties_SelectComponent"); }        
        }

        public static string Label_RouteProperties_SelectCoupling
        {
            // Label from Label_RouteProperties_SelectCoupling.
            get { return RTCSResource.LoadResource("Label_RouteProperties_SelectCoupling"); }       
        }

        public static string Label_RouteProperties_CurrentSelection
        {
            // Label from Label_RouteProperties_CurrentSelection.
            get { return RTCSResource.LoadResource("Label_RouteProperties_CurrentSelection"); }       
        }

        public static string Label_RouteProperties_FileName
        {
            // Label from Label_RouteProperties_FileName.
            get { return RTCSResource.LoadResource("Label_RouteProperties_FileName"); }       
        }

        public static string Label_RouteProperties_ComponentSchedule
        {
            // Label from Label_RouteProperties_ComponentSchedule.
            get { return RTCSResource.LoadResource("Label_RouteProperties_ComponentSchedule"); }       
        }

        public static string Label_RouteProperties_CouplingClass
        {
            // Label from Label_RouteProperties_CouplingClass.
            get { return RTCSResource.LoadResource("Label_RouteProperties_CouplingClass"); }       
        }

        public static string RTOP_BtnTooltip_AddNewProperties
        {
            // Tooltip from RTOP_BtnTooltip_AddNewProperties.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_AddNewProperties"); }       
        }

        public static string RTOP_BtnTooltip_StdTube
        {
            // Tooltip from RTOP_BtnTooltip_StdTube.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_StdTube"); }       
        }

        public static string RTOP_BtnTooltip_CoveringLib
        {
            // Tooltip from RTOP_BtnTooltip_CoveringLib.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_CoveringLib"); }       
        }

        public static string RTOP_BtnTooltip_CableLib
        {
            // Tooltip from RTOP_BtnTooltip_CableLib.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_CableLib"); }       
        }

        public static string RTOP_BtnTooltip_ComponentLib
        {
            // Tooltip from RTOP_BtnTooltip_ComponentLib.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_ComponentLib"); }      
        }

        public static string RTOP_BtnTooltip_StdCable
        {
            // Tooltip from RTOP_BtnTooltip_StdCable.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_StdCable"); }       
        }

        public static string RTOP_BtnTooltip_ElecCoveringLib
        {
            // Tooltip from RTOP_BtnTooltip_ElecCoveringLib.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_ElecCoveringLib"); }       
        }

        public static string RTOP_BtnTooltip_Save
        {
            // Tooltip from RTOP_BtnTooltip_Save.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_Save"); }       
        }

        public static string RTOP_BtnTooltip_Load
        {
            // Tooltip from RTOP_BtnTooltip_Load.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_Load"); }      
        }

        public static string RTOP_BtnTooltip_LoadDefault
        {
            // Tooltip from RTOP_BtnTooltip_LoadDefault.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_LoadDefault"); }       
        }

        public static string RTOP_BtnTooltip_TagSchemesLib
        {
            // Tooltip from RTOP_BtnTooltip_TagSchemesLib.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_TagSchemesLib"); }       
        }

        public static string RTCW_PointsColumn_Present
        {
            // Column text from RTCW_PointsColumn_Present.
            get { return RTCSResource.LoadResource("RTCW_PointsColumn_Present"); }       
        }

        public static string RTCW_String_Blue
        {
            // Colour name from RTCW_String_Blue.
            get { return RTCSResource.LoadResource("RTCW_String_Blue"); }       
        }

        public static string RTCW_String_BlueInfor
        {
            // Explanation paired with RTCW_String_Blue; RTCW_String_BlueInfor_New is a separate
            // key.
            get { return RTCSResource.LoadResource("RTCW_String_BlueInfor"); }       
        }

        public static string CMM_FILTER_ASMDOT
        {
            // Filter text from CMM_FILTER_ASMDOT, returned without any extension added.
            get { return RTCSResource.LoadResource("CMM_FILTER_ASMDOT"); }       
        }

        public static string RTOP_Warning_RunSolidworksFirst
        {
            // Warning from RTOP_Warning_RunSolidworksFirst.
            get { return RTCSResource.LoadResource("RTOP_Warning_RunSolidworksFirst"); }      
        }

        public static string CMM_RoutingLibPath_NotFindSolidworks
        {
            get { return RTCSResource.LoadResource("RTOP_Warning_RunSolidworksFirst"); }       
        }

        public static string CMM_RoutingLibPath_NotFindAddin
        {
            // Message from CMM_RoutingLibPath_NotFindAddin.
            get { return RTCSResource.LoadResource("CMM_RoutingLibPath_NotFindAddin"); }      
        }

        /// <summary>
        /// Units Options
        /// </summary>
        public static string CMM_Units_Options
        {
            // Label from CMM_Units_Options.
            get { return RTCSResource.LoadResource("CMM_Units_Options"); }
        }

        /// <summary>
        /// (3 point)
        /// </summary>
        public static string RLM_IDS_DIM_DIAMETER
        {
            // The key RLM_IDS_DIM_DIAMETER decides the text; the summary shown is not used at run
            // time.
            get { return RTCSResource.LoadResource("RLM_IDS_DIM_DIAMETER"); }
        }
        /// <summary>
        /// Point to base name the connection points created:
        /// </summary>
        public static string RLM_MSG_CONNECTION_POINT_BASENAME
        {
            // Message from RLM_MSG_CONNECTION_POINT_BASENAME; the tooltip variant is a separate
            // key further down.
            get { return RTCSResource.LoadResource("RLM_MSG_CONNECTION_POINT_BASENAME"); }
        }

        /// <summary>
        /// Material Specification for the selected Route:
        /// </summary>
        public static string RLM_MSG_ROUTE_SPECIFICATION
        {
            // Message from RLM_MSG_ROUTE_SPECIFICATION.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTE_SPECIFICATION"); }
        }
        /// <summary>
        /// Name of the Lines for the route being defined:   Bends and Radius
        /// </summary>
        public static string RLM_MSG_ROUTENAME_BENDRADIUS
        {
            // Message from RLM_MSG_ROUTENAME_BENDRADIUS.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTENAME_BENDRADIUS"); }
        }
        /// <summary>
        /// Name of angle for bend route being defined: Bends
        /// </summary>
        public static string RLM_MSG_ROUTENAME_BENDANGLE
        {
            // Message from RLM_MSG_ROUTENAME_BENDANGLE.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTENAME_BENDANGLE"); }
        }
        /// <summary>
        /// Name of angle for the RACCRD route being defined:
        /// </summary>
        public static string RLM_MSG_ROUTENAME_ELBOWARC
        {
            // Shares its summary with RLM_MSG_ROUTE, but the two keys are looked up separately.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTENAME_ELBOWARC"); }
        }
        /// <summary>
        /// Name of angle for the RACCRD route being defined:
        /// </summary>
        public static string RLM_MSG_ROUTE
        {
            // Message from RLM_MSG_ROUTE.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTE"); }
        }
        /// <summary>
        /// Nominal Diameter of Pipe
        /// </summary>
        public static string RLM_MSG_ROUTENAME_PIPE_SKETCH
        {
            // Message from RLM_MSG_ROUTENAME_PIPE_SKETCH.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTENAME_PIPE_SKETCH"); }
        }
        /// <summary>
        /// Pipe ID
        /// </summary>
        public static string RLM_MSG_ROUTENAME_FILTER_SKETCH
        {
            // Message from RLM_MSG_ROUTENAME_FILTER_SKETCH.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTENAME_FILTER_SKETCH"); }
        }
        /// <summary>
        /// Pipe ID
        /// </summary>
        public static string RLM_MSG_ROUTENAME_NOMINAL
        {
            // Message from RLM_MSG_ROUTENAME_NOMINAL.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTENAME_NOMINAL"); }
        }
        /// <summary>
        /// Inner Diameter
        /// </summary>
        public static string RLM_MSG_ROUTENAME_INNER
        {
            // Message from RLM_MSG_ROUTENAME_INNER.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTENAME_INNER"); }
        }

        /// <summary>
        /// Outer Diameter
        /// </summary>
        public static string RLM_MSG_ROUTENAME_OUTER
        {
            // Message from RLM_MSG_ROUTENAME_OUTER.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTENAME_OUTER"); }
        }

        /// <summary>
        /// Pipe ID
        /// </summary>
        public static string RLM_MSG_ROUTE_NAME_PIPE_ID
        {
            // Message from RLM_MSG_ROUTE_NAME_PIPE_ID; the underscore between ROUTE and NAME sets
            // this key apart from the ROUTENAME keys.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTE_NAME_PIPE_ID"); }
        }
        /// <summary>
        /// Straight length [frac in]:
        /// </summary>
        public static string RLM_MSG_ROUTE_MIN_STRAIGHT_LENGTH
        {
            // The unit marker in the summary is part of the stored text; no conversion happens
            // here.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTE_MIN_STRAIGHT_LENGTH"); }
        }
        /// <summary>
        /// End Length Adjustment [frac in]:
        /// </summary>
        public static string RLM_MSG_ROUTE_END_LENGTH_ADJUSTMENT
        {
            // Message from RLM_MSG_ROUTE_END_LENGTH_ADJUSTMENT.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTE_END_LENGTH_ADJUSTMENT"); }
        }
        /// <summary>
        /// Raccord Stub height [frac in]
        /// </summary>
        public static string RLM_MSG_STUBLEN
        {
            // Message from RLM_MSG_STUBLEN.
            get { return RTCSResource.LoadResource("RLM_MSG_STUBLEN"); }
        }
        /// <summary>
        /// Name of std tube file
        /// </summary>
        public static string RLM_MSG_ROUTE_TBLOCK_PROPNAME
        {
            // Message from RLM_MSG_ROUTE_TBLOCK_PROPNAME.
            get { return RTCSResource.LoadResource("RLM_MSG_ROUTE_TBLOCK_PROPNAME"); }
        }
        /// <summary>
        /// Sketch
        /// </summary>
        public static string RLM_MO_NAME_SKETCH
        {
            // Name from RLM_MO_NAME_SKETCH.
            get { return RTCSResource.LoadResource("RLM_MO_NAME_SKETCH"); }
        }
        /// <summary>
        /// Duct Depth
        /// </summary>
        public static string RLM_MSG_DuctDepth
        {
            // Message from RLM_MSG_DuctDepth.
            get { return RTCSResource.LoadResource("RLM_MSG_DuctDepth"); }
        }
        /// <summary>
        /// Nominal Pipe Size( DN )
        /// </summary>
        public static string NominalPipeSize
        {
            // Text from the key NominalPipeSize, which has no prefix, unlike most keys here.
            get { return RTCSResource.LoadResource("NominalPipeSize"); }
        }

        /// <summary>
        /// Assembly Fitting
        /// </summary>
        public static string CMM_String_AssemblyFitting
        {
            // Text from CMM_String_AssemblyFitting.
            get { return RTCSResource.LoadResource("CMM_String_AssemblyFitting"); }
        }
        /// <summary>
        /// This command is unavailable when a 3D sketch is active.            
        /// </summary>
        public static string RTCW_Waring_OpenAssemblyFitting
        {
            // Warning from RTCW_Waring_OpenAssemblyFitting; the key spelling must match the
            // resource exactly.
            get { return RTCSResource.LoadResource("RTCW_Waring_OpenAssemblyFitting"); }
        }

        /// <summary>
        /// Assembly Connector
        /// </summary>
        public static string CMM_String_AssemblyConnector
        {
            // Text from CMM_String_AssemblyConnector.
            get { return RTCSResource.LoadResource("CMM_String_AssemblyConnector"); }
        }

        public static string RTCW_CompAttribute_FileProp
        {
            // Label from RTCW_CompAttribute_FileProp.
            get { return RTCSResource.LoadResource("RTCW_CompAttribute_FileProp"); }       
        }

        /// <summary>
        /// Interconnects  library file (*.xls or *.mdb)
        /// </summary>
        public static string RTOP_RTFILE_InterconnectsLib
        {
            // Filter or title text from RTOP_RTFILE_InterconnectsLib.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_InterconnectsLib"); }       
        }

        /// <summary>
        /// Interconnects Library
        /// </summary>
        public static string RTOP_BtnTooltip_InterconnectsLib
        {
            // Tooltip from RTOP_BtnTooltip_InterconnectsLib.
            get { return RTCSResource.LoadResource("RTOP_BtnTooltip_InterconnectsLib"); }       
        }
        /// <summary>
        /// Plugs
        /// </summary>
        public static string CLIB_Column_Pins_Plugs 
        {
            // Header from CLIB_Column_Pins_Plugs; the space before the brace is irrelevant.
            get { return RTCSResource.LoadResource("CLIB_Column_Pins_Plugs"); }
        }

        /// <summary>
        /// Seals
        /// </summary>
        public static string CLIB_Column_Pins_Seals
        {
            // Header from CLIB_Column_Pins_Seals.
            get { return RTCSResource.LoadResource("CLIB_Column_Pins_Seals"); }
        }

        /// <summary>
        /// Miscs
        /// </summary>
        public static string CLIB_Column_Pins_Miscs
        {
            // Header from CLIB_Column_Pins_Miscs.
            get { return RTCSResource.LoadResource("CLIB_Column_Pins_Miscs"); }
        }

        /// <summary>
        /// Duct Sketch
        /// </summary>
        public static string RLM_MSG_DuctSketch
        {
            // Message from RLM_MSG_DuctSketch.
            get { return RTCSResource.LoadResource("RLM_MSG_DuctSketch"); }
        }


        /// <summary>
        /// Duct Height
        /// </summary>
        public static string RLM_MSG_DuctHeight
        {
            // Message from RLM_MSG_DuctHeight.
            get { return RTCSResource.LoadResource("RLM_MSG_DuctHeight"); }
        }

        /// <summary>
        /// Duct Width
        /// </summary>
        public static string RLM_MSG_DuctWidth
        {
            // Message from RLM_MSG_DuctWidth.
            get { return RTCSResource.LoadResource("RLM_MSG_DuctWidth"); }
        }

        /// <summary>
        /// Duct Thickness
        /// </summary>
        public static string RLM_MSG_DuctThickness
        {
            // Message from RLM_MSG_DuctThickness.
            get { return RTCSResource.LoadResource("RLM_MSG_DuctThickness"); }
        }

        /// <summary>
        /// Duct Nominal Width
        /// </summary>
        public static string RLM_MSG_DuctNominalWidth
        {
            // Message from RLM_MSG_DuctNominalWidth.
            get { return RTCSResource.LoadResource("RLM_MSG_DuctNominalWidth"); }
        }

        /// <summary>
        /// Duct Nominal Height
        /// </summary>
        public static string RLM_MSG_DuctNominalHeight
        {
            // Message from RLM_MSG_DuctNominalHeight.
            get { return RTCSResource.LoadResource("RLM_MSG_DuctNominalHeight"); }
        }
        /// <summary>
        /// Display Pin List
        /// </summary>
        public static string CMM_String_DisplayPinList
        {
            // Text from CMM_String_DisplayPinList.
            get { return RTCSResource.LoadResource("CMM_String_DisplayPinList"); }      
        }

        /// <summary>
        /// PIN LIST
        /// </summary>
        public static string CMM_String_PinList
        {
            // Label from CMM_String_PinList.
            get { return RTCSResource.LoadResource("CMM_String_PinList"); }
        }

        /// <summary>
        /// Terminal
        /// </summary>
        public static string CLIB_Column_Terminal
        {
            // Header from CLIB_Column_Terminal.
            get { return RTCSResource.LoadResource("CLIB_Column_Terminal"); }
        }

        /// <summary>
        /// Miscellaneous
        /// </summary>
        public static string CMM_String_Miscellaneous
        {
            // Text from CMM_String_Miscellaneous.
            get { return RTCSResource.LoadResource("CMM_String_Miscellaneous"); }
        }

        /// <summary>
        /// Pin Number
        /// </summary>
        public static string CMM_String_PinNumber
        {
            // Text from CMM_String_PinNumber.
            get { return RTCSResource.LoadResource("CMM_String_PinNumber"); }
        }

        /// <summary>
        /// No Schedules exist. Display Nominal Diameter(DN)
        /// </summary>
        public static string CMM_RouteProperties_Schedule_Warning
        {
            // Warning from CMM_RouteProperties_Schedule_Warning.
            get { return RTCSResource.LoadResource("CMM_RouteProperties_Schedule_Warning"); }
        }

        /// <summary>
        /// Rectangular
        /// </summary>
        public static string RTCW_FuncPoint_RectangularCrossSection
        {
            // The key RTCW_CrossSectionType_Rectangular differs from the property name, so the
            // resource entry must use that key, not RTCW_FuncPoint_RectangularCrossSection.
            get { return RTCSResource.LoadResource("RTCW_CrossSectionType_Rectangular"); }
        }

        /// <summary>
        /// Circular
        /// </summary>
        public static string RTCW_FuncPoint_CircularCrossSection
        {
            // The key RTCW_CrossSectionType_Circular differs from the property name; renaming
            // either side alone breaks the lookup and yields an empty string.
            get { return RTCSResource.LoadResource("RTCW_CrossSectionType_Circular"); }
        }
 
        /// <summary>
        /// Design Table Status:
        /// </summary>
        public static string CMM_String_Design_Table_Status
        {
            // Label from CMM_String_Design_Table_Status.
            get { return RTCSResource.LoadResource("CMM_String_Design_Table_Status"); }
        }

        public static string RLM_IDS_SW_CPOINT
        {
            // Text from RLM_IDS_SW_CPOINT; trailing spaces after the statement do nothing.
            get { return RTCSResource.LoadResource("RLM_IDS_SW_CPOINT"); }       
        }

        public static string RLM_IDS_SWE_CPOINT
        {
            // Text from RLM_IDS_SWE_CPOINT; the _Name and _TOOLTIP variants further down are
            // separate keys.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CPOINT"); }
        }

        public static string RLM_IDS_SWE_CPOINT_MF
        {
            // Text from RLM_IDS_SWE_CPOINT_MF.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CPOINT_MF"); }
        }

        public static string RLM_IDS_SWE_CABLE_CPOINT
        {
            // Text from RLM_IDS_SWE_CABLE_CPOINT.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CABLE_CPOINT"); }
        }

        public static string RLM_IDS_SW_MATE_REF
        {
            // Text from RLM_IDS_SW_MATE_REF.
            get { return RTCSResource.LoadResource("RLM_IDS_SW_MATE_REF"); }     
        }

        public static string RLM_IDS_SWE_MATE_REF_TREWRAIL35
        {
            // Text from RLM_IDS_SWE_MATE_REF_TREWRAIL35; the digits belong to the key.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_MATE_REF_TREWRAIL35"); }
        }

        public static string RLM_IDS_SWE_MATE_REF_TREWBACK
        {
            // Text from RLM_IDS_SWE_MATE_REF_TREWBACK.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_MATE_REF_TREWBACK"); }
        }

        public static string RLM_IDS_SWE_MATE_REF_TREWDOOR
        {
            // Text from RLM_IDS_SWE_MATE_REF_TREWDOOR.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_MATE_REF_TREWDOOR"); }
        }

        public static string RLM_COMPONENET_ALIGNMENT_TITLE
        {
            // Title from RLM_COMPONENET_ALIGNMENT_TITLE; the key keeps the COMPONENET spelling,
            // which the resource must share.
            get { return RTCSResource.LoadResource("RLM_COMPONENET_ALIGNMENT_TITLE"); }
        }

        public static string RLM_COMPONENET_ALIGNMENT_BUTTON_NAME
        {
            // Button name from RLM_COMPONENET_ALIGNMENT_BUTTON_NAME, spelt like the title key.
            get { return RTCSResource.LoadResource("RLM_COMPONENET_ALIGNMENT_BUTTON_NAME"); }
        }

        /// <summary>
        /// MISC COMPONENT LIST
        /// </summary>
        public static string CLBW_MiscCompList_Lable
        {
            // List label from CLBW_MiscCompList_Lable.
            get { return RTCSResource.LoadResource("CLBW_MiscCompList_Lable"); }
        }

        /// <summary>
        /// TERMINAL LIST
        /// </summary>
        public static string CLBW_TerminalList_Lable
        {
            // List label from CLBW_TerminalList_Lable.
            get { return RTCSResource.LoadResource("CLBW_TerminalList_Lable"); }
        }


        /// <summary>
        /// PLUG LIST
        /// </summary>
        public static string CLBW_PlugList_Lable
        {
            // List label from CLBW_PlugList_Lable.
            get { return RTCSResource.LoadResource("CLBW_PlugList_Lable"); }
        }

        /// <summary>
        /// SEAL LIST
        /// </summary>
        public static string CLBW_SealList_Lable
        {
            // List label from CLBW_SealList_Lable.
            get { return RTCSResource.LoadResource("CLBW_SealList_Lable"); }
        }

        /// <summary>
        /// Open a valid Piping Component file
        /// </summary>
        public static string CMM_String_InvalidCompFile
        {
            // Message from CMM_String_InvalidCompFile.
            get { return RTCSResource.LoadResource("CMM_String_InvalidCompFile"); }
        }

        /// <summary>
        /// Open a valid Library file
        /// </summary>
        public static string CMM_String_InvalidAccessoriesFile
        {
            // Message from CMM_String_InvalidAccessoriesFile.
            get { return RTCSResource.LoadResource("CMM_String_InvalidAccessoriesFile"); }
        }

        public static string CLBW_String_InvalidCableFile
        {
            // Message from CLBW_String_InvalidCableFile.
            get { return RTCSResource.LoadResource("CLBW_String_InvalidCableFile"); }
        }

        public static string CLBW_String_InvalidData
        {
            // Message from CLBW_String_InvalidData.
            get { return RTCSResource.LoadResource("CLBW_String_InvalidData"); }
        }

        /// <summary>
        /// New Interconnect And Accessories Type:
        /// </summary>
        public static string CLBW_NewInterconnectAndAccessoriesType_Lable
        {
            // Label from CLBW_NewInterconnectAndAccessoriesType_Lable.
            get { return RTCSResource.LoadResource("CLBW_NewInterconnectAndAccessoriesType_Lable"); }
        }

        /// <summary>
        /// Interconnects and Accessories Type Name - '{0}' already exists. Enter a new unique Interconnects and Accessories Type Name
        /// </summary>
        public static string CLBW_String_InterconnectAndAccessoriesTypeExists
        {
            // The summary shows a {0} placeholder; the getter returns the text unformatted, so any
            // substitution is left to the caller.
            get { return RTCSResource.LoadResource("CLBW_String_InterconnectAndAccessoriesTypeExists"); }
        }

        /// <summary>
        /// Spaces are not allowed
        /// </summary>
        public static string CLBW_String_SpacesNotAllowed
        {
            // Message from CLBW_String_SpacesNotAllowed; the rule it states is not checked here.
            get { return RTCSResource.LoadResource("CLBW_String_SpacesNotAllowed"); }
        }

        /// <summary>
        /// Special characters like '{0}' are not Allowed
        /// </summary>
        public static string CLBW_String_SpecialCharactersNotAllowed
        {
            // Returned with its {0} placeholder intact, if the resource has one; if loading
            // failed, the text is an error message with no placeholder.
            get { return RTCSResource.LoadResource("CLBW_String_SpecialCharactersNotAllowed"); }
        }

        /// <summary>
        /// Column with Column Name {0} already exists !!
        /// </summary>
        public static string CLBW_String_ColumnExists
        {
            // Also carries a {0} placeholder per its summary; a caller formatting it must handle
            // the empty string returned when the key is missing.
            get { return RTCSResource.LoadResource("CLBW_String_ColumnExists"); }
        }

        /// <summary>
        /// List
        /// </summary>
        public static string CLBW_List_Lable
        {
            // Label from CLBW_List_Lable.
            get { return RTCSResource.LoadResource("CLBW_List_Lable"); }
        }

        /// <summary>
        /// Piping Covering Tables
        /// </summary>
        public static string CVLW_Page3_PipingCoveringTable
        {
            // Text from CVLW_Page3_PipingCoveringTable.
            get { return RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"); }
        }

        /// <summary>
        /// Electrical Covering Table
        /// </summary>
        public static string CVLW_Page3_ElecCoveringTable
        {
            // Text from CVLW_Page3_ElecCoveringTable.
            get { return RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"); }
        }

        /// <summary>
        /// End Connectors
        /// </summary>
        public static string CMM_String_EndConnector
        {
            // Text from CMM_String_EndConnector.
            get { return RTCSResource.LoadResource("CMM_String_EndConnector"); }
        }

        /// <summary>
        /// Interconnect And Accessories Library
        /// </summary>
        public static string CLBW_InterconnectAndAccessoriesLibrary
        {
            // Text from CLBW_InterconnectAndAccessoriesLibrary.
            get { return RTCSResource.LoadResource("CLBW_InterconnectAndAccessoriesLibrary"); }
        }

        /// <summary>
        /// Connectors Library
        /// </summary>
        public static string CLBW_ConnectorsLibrary
        {
            // Text from CLBW_ConnectorsLibrary.
            get { return RTCSResource.LoadResource("CLBW_ConnectorsLibrary"); }
        }

        /// <summary>
        /// Piping Tubing Library
        /// </summary>
        public static string CVLW_Page3_PipingTubingLibrary
        {
            // Text from CVLW_Page3_PipingTubingLibrary.
            get { return RTCSResource.LoadResource("CVLW_Page3_PipingTubingLibrary"); }
        }

        /// <summary>
        /// Electrical
        /// </summary>
        public static string CVLW_Page3_ElectricalLibrary
        {
            // Text from CVLW_Page3_ElectricalLibrary.
            get { return RTCSResource.LoadResource("CVLW_Page3_ElectricalLibrary"); }
        }

        /// <summary>
        /// You need to provide the following information:
        /// </summary>
        public static string CVLW_Setting_Guid
        {
            // Guide text from CVLW_Setting_Guid.
            get { return RTCSResource.LoadResource("CVLW_Setting_Guid"); }
        }

        /// <summary>
        /// Adds a new Interconnect And Accessories Type Name
        /// </summary>
        public static string CLBW_Button_Tooltip_AddNewInterconnectAndAccessoriesType
        {
            // Tooltip from CLBW_Button_Tooltip_AddNewInterconnectAndAccessoriesType.
            get { return RTCSResource.LoadResource("CLBW_Button_Tooltip_AddNewInterconnectAndAccessoriesType"); }
        }

        /// <summary>
        /// Enter the new unique Interconnect And Accessories Type Name
        /// </summary>
        public static string CLBW_TextBox_Tooltip_NewInterconnectAndAccessoriesType
        {
            // Tooltip from CLBW_TextBox_Tooltip_NewInterconnectAndAccessoriesType.
            get { return RTCSResource.LoadResource("CLBW_TextBox_Tooltip_NewInterconnectAndAccessoriesType"); }
        }

        public static string CWLW_Excel_Setting_Guid
        {
            // Guide text from CWLW_Excel_Setting_Guid; each wizard has its own Excel guide key.
            get { return RTCSResource.LoadResource("CWLW_Excel_Setting_Guid"); }
        }

        public static string CLBW_Excel_Setting_Guid
        {
            // Guide text from CLBW_Excel_Setting_Guid.
            get { return RTCSResource.LoadResource("CLBW_Excel_Setting_Guid"); }
        }

        public static string CVLW_Excel_Setting_Guid
        {
            // Guide text from CVLW_Excel_Setting_Guid.
            get { return RTCSResource.LoadResource("CVLW_Excel_Setting_Guid"); }
        }

        public static string CVLW_Invalid_Excel_Sheets
        {
            // Message from CVLW_Invalid_Excel_Sheets, separate from the singular key below.
            get { return RTCSResource.LoadResource("CVLW_Invalid_Excel_Sheets"); }
        }

        public static string CVLW_Invalid_Excel_Sheet
        {
            // Message from CVLW_Invalid_Excel_Sheet.
            get { return RTCSResource.LoadResource("CVLW_Invalid_Excel_Sheet"); }
        }

        public static string CWLW_Table_Data_Modified
        {
            // Message from CWLW_Table_Data_Modified.
            get { return RTCSResource.LoadResource("CWLW_Table_Data_Modified"); }
        }
        
        public static string RLM_IDS_SWE_CPOINT_Name
        {
            // Name text from RLM_IDS_SWE_CPOINT_Name.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CPOINT_Name"); }
        }

        public static string RLM_IDS_SWE_CPOINT_MF_Name
        {
            // Name text from RLM_IDS_SWE_CPOINT_MF_Name.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CPOINT_MF_Name"); }
        }

        public static string RLM_IDS_SWE_CABLE_CPOINT_Name
        {
            // Name text from RLM_IDS_SWE_CABLE_CPOINT_Name.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CABLE_CPOINT_Name"); }
        }

        public static string CLBW_Replace_Star
        {
            // Text from CLBW_Replace_Star.
            get { return RTCSResource.LoadResource("CLBW_Replace_Star"); }
        }

        public static string RTCW_MessageWin_EditInfor_CPoint
        {
            // Message from RTCW_MessageWin_EditInfor_CPoint.
            get { return RTCSResource.LoadResource("RTCW_MessageWin_EditInfor_CPoint"); }
        }

        public static string RTCW_MessageWin_DelInfor_CPoint
        {
            // Message from RTCW_MessageWin_DelInfor_CPoint.
            get { return RTCSResource.LoadResource("RTCW_MessageWin_DelInfor_CPoint"); }
        }

        public static string RLM_MSG_CONNECTION_POINT_BASENAME_TOOLTIP
        {
            // Tooltip from RLM_MSG_CONNECTION_POINT_BASENAME_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_MSG_CONNECTION_POINT_BASENAME_TOOLTIP"); }
        }

        public static string RLM_IDS_SW_MATE_REF_TOOLTIP
        {
            // Tooltip from RLM_IDS_SW_MATE_REF_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SW_MATE_REF_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_MATE_REF_TREWRAIL35_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_MATE_REF_TREWRAIL35_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_MATE_REF_TREWRAIL35_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_MATE_REF_TREWBACK_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_MATE_REF_TREWBACK_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_MATE_REF_TREWBACK_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_MATE_REF_TREWDOOR_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_MATE_REF_TREWDOOR_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_MATE_REF_TREWDOOR_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_CPOINT_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_CPOINT_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CPOINT_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_CPOINT_MF_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_CPOINT_MF_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CPOINT_MF_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_CABLE_CPOINT_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_CABLE_CPOINT_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CABLE_CPOINT_TOOLTIP"); }
        }

        public static string RTCW_ADD_MATE_REF_TOOLTIP
        {
            // Tooltip from RTCW_ADD_MATE_REF_TOOLTIP.
            get { return RTCSResource.LoadResource("RTCW_ADD_MATE_REF_TOOLTIP"); }
        }

        public static string RTCW_EDIT_MATE_REF_TOOLTIP
        {
            // Tooltip from RTCW_EDIT_MATE_REF_TOOLTIP.
            get { return RTCSResource.LoadResource("RTCW_EDIT_MATE_REF_TOOLTIP"); }
        }

        public static string RTCW_DELETE_MATE_REF_TOOLTIP
        {
            // Tooltip from RTCW_DELETE_MATE_REF_TOOLTIP.
            get { return RTCSResource.LoadResource("RTCW_DELETE_MATE_REF_TOOLTIP"); }
        }

        public static string RTCW_EDIT_CPOINT_TOOLTIP
        {
            // Tooltip from RTCW_EDIT_CPOINT_TOOLTIP.
            get { return RTCSResource.LoadResource("RTCW_EDIT_CPOINT_TOOLTIP"); }
        }

        public static string RTCW_DELETE_CPOINT_TOOLTIP
        {
            // Tooltip from RTCW_DELETE_CPOINT_TOOLTIP.
            get { return RTCSResource.LoadResource("RTCW_DELETE_CPOINT_TOOLTIP"); }
        }

        public static string RTCW_EDIT_RPOINT_TOOLTIP
        {
            // Tooltip from RTCW_EDIT_RPOINT_TOOLTIP.
            get { return RTCSResource.LoadResource("RTCW_EDIT_RPOINT_TOOLTIP"); }
        }

        public static string RTCW_DELETE_RPOINT_TOOLTIP
        {
            // Tooltip from RTCW_DELETE_RPOINT_TOOLTIP.
            get { return RTCSResource.LoadResource("RTCW_DELETE_RPOINT_TOOLTIP"); }
        }

        public static string RTCW_MessageWin_EditInfor_RPoint
        {
            // Message from RTCW_MessageWin_EditInfor_RPoint.
            get { return RTCSResource.LoadResource("RTCW_MessageWin_EditInfor_RPoint"); }       
        }

        public static string RTCW_MessageWin_DelInfor_RPoint
        {
            // Message from RTCW_MessageWin_DelInfor_RPoint.
            get { return RTCSResource.LoadResource("RTCW_MessageWin_DelInfor_RPoint"); }      
        }

        public static string RTCW_CAN_NOT_ADD_DIMENSIONS
        {
            // Message from RTCW_CAN_NOT_ADD_DIMENSIONS.
            get { return RTCSResource.LoadResource("RTCW_CAN_NOT_ADD_DIMENSIONS"); }      
        }

        public static string RTCW_READONLY_WORKSHEET
        {
            // Message from RTCW_READONLY_WORKSHEET.
            get { return RTCSResource.LoadResource("RTCW_READONLY_WORKSHEET"); }      
        }

        public static string RTCW_RouteAndComponentTypes_DisplayName
        {
            // Display name from RTCW_RouteAndComponentTypes_DisplayName.
            get { return RTCSResource.LoadResource("RTCW_RouteAndComponentTypes_DisplayName"); }      
        }

        public static string CMM_TOOLS_OPTION_EXTERNALREF_REFDOC_OFF
        {
            // Message from CMM_TOOLS_OPTION_EXTERNALREF_REFDOC_OFF.
            get { return RTCSResource.LoadResource("CMM_TOOLS_OPTION_EXTERNALREF_REFDOC_OFF"); }      
        }

        public static string RTCW_DelGeometry_DelChildFeatures
        {
            // Message from RTCW_DelGeometry_DelChildFeatures.
            get { return RTCSResource.LoadResource("RTCW_DelGeometry_DelChildFeatures"); }      
        }

        public static string RTCW_CREATE_DESIGNTABLE
        {
            // Message from RTCW_CREATE_DESIGNTABLE.
            get { return RTCSResource.LoadResource("RTCW_CREATE_DESIGNTABLE"); }      
        }

        public static string CLBW_ADD_PIN_DATA
        {
            // Message from CLBW_ADD_PIN_DATA.
            get { return RTCSResource.LoadResource("CLBW_ADD_PIN_DATA"); }      
        }
        public static string RTOP_RTFILE_SETTINGS_CHANGED
        {
            // Message from RTOP_RTFILE_SETTINGS_CHANGED.
            get { return RTCSResource.LoadResource("RTOP_RTFILE_SETTINGS_CHANGED"); }      
        }

        public static string Admin_TypeEditorUI_ColumnName_RemoveComponents
        {
            // Header from Admin_TypeEditorUI_ColumnName_RemoveComponents.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_RemoveComponents"); }     
        }

        public static string Admin_SelectComponentsBtn_ToolTip
        {
            // Tooltip from Admin_SelectComponentsBtn_ToolTip.
            get { return RTCSResource.LoadResource("Admin_SelectComponentsBtn_ToolTip"); }      
        }

        public static string Admin_ShowExistDbComps_Grid_ToolTip
        {
            // Tooltip from Admin_ShowExistDbComps_Grid_ToolTip.
            get { return RTCSResource.LoadResource("Admin_ShowExistDbComps_Grid_ToolTip"); }      
        }

        public static string Admin_ShowExistDbComps_Grid_ConfirmDelet
        {
            // Confirmation text from Admin_ShowExistDbComps_Grid_ConfirmDelet; the key ends in
            // Delet and must be spelt so in the resource.
            get { return RTCSResource.LoadResource("Admin_ShowExistDbComps_Grid_ConfirmDelet"); }      
        }

        public static string Admin_TypeEditor_Btn_Scan
        {
            // Button text from Admin_TypeEditor_Btn_Scan.
            get { return RTCSResource.LoadResource("Admin_TypeEditor_Btn_Scan"); }       
        }

        public static string Admin_TypeEditor_Btn_Scan_Tooltip
        {
            // Tooltip from Admin_TypeEditor_Btn_Scan_Tooltip.
            get { return RTCSResource.LoadResource("Admin_TypeEditor_Btn_Scan_Tooltip"); }      
        }

        public static string Admin_TypeEditor_ChkBox_ScanExcludedFolders
        {
            // Checkbox text from Admin_TypeEditor_ChkBox_ScanExcludedFolders.
            get { return RTCSResource.LoadResource("Admin_TypeEditor_ChkBox_ScanExcludedFolders"); }      
        }

        public static string Admin_ImportBtn_ToolTip_New
        {
            // Tooltip from Admin_ImportBtn_ToolTip_New.
            get { return RTCSResource.LoadResource("Admin_ImportBtn_ToolTip_New"); }      
        }

        public static string CMM_ProgressBar_Start_Msg
        {
            // Progress text from CMM_ProgressBar_Start_Msg.
            get { return RTCSResource.LoadResource("CMM_ProgressBar_Start_Msg"); }     
        }

        public static string CMM_ProgressBar_Synchronize_Msg
        {
            // Progress text from CMM_ProgressBar_Synchronize_Msg; the numbered variant further
            // down is a separate key.
            get { return RTCSResource.LoadResource("CMM_ProgressBar_Synchronize_Msg"); }       
        }

        public static string CMM_ProgressBar_UpdateSuccess_Msg
        {
            // Progress text from CMM_ProgressBar_UpdateSuccess_Msg.
            get { return RTCSResource.LoadResource("CMM_ProgressBar_UpdateSuccess_Msg"); }     
        }

        public static string Admin_UpdateBtn_ToolTip_New
        {
            // Tooltip from Admin_UpdateBtn_ToolTip_New.
            get { return RTCSResource.LoadResource("Admin_UpdateBtn_ToolTip_New"); }      
        }

        public static string ADMIN_UpdatePropBtn_String
        {
            // Button text from ADMIN_UpdatePropBtn_String.
            get { return RTCSResource.LoadResource("ADMIN_UpdatePropBtn_String"); }     
        }

        public static string ADMIN_PropUpdated_Msg
        {
            // Message from ADMIN_PropUpdated_Msg.
            get { return RTCSResource.LoadResource("ADMIN_PropUpdated_Msg"); }       
        }

        public static string CMM_UpdateProgressBar_Start_Msg
        {
            // Progress text from CMM_UpdateProgressBar_Start_Msg.
            get { return RTCSResource.LoadResource("CMM_UpdateProgressBar_Start_Msg"); }       
        }

        public static string RTCW_Another_Command_Running_Msg
        {
            // Message from RTCW_Another_Command_Running_Msg.
            get { return RTCSResource.LoadResource("RTCW_Another_Command_Running_Msg"); }      
        }

        public static string Admin_TypeEditor_Import_Confirmation_Msg
        {
            // Message from Admin_TypeEditor_Import_Confirmation_Msg.
            get { return RTCSResource.LoadResource("Admin_TypeEditor_Import_Confirmation_Msg"); }      
        }

        public static string CMM_String_Design_Table_Params
        {
            // Label from CMM_String_Design_Table_Params.
            get { return RTCSResource.LoadResource("CMM_String_Design_Table_Params"); }       
        }

        public static string RTCW_Delete_DesignTableCol_Msg
        {
            // Message from RTCW_Delete_DesignTableCol_Msg.
            get { return RTCSResource.LoadResource("RTCW_Delete_DesignTableCol_Msg"); }      
        }

        public static string RTCW_Add_DesignTableCol_Msg
        {
            // Message from RTCW_Add_DesignTableCol_Msg.
            get { return RTCSResource.LoadResource("RTCW_Add_DesignTableCol_Msg"); }       
        }

        public static string RTCW_Replace_DesignTableCol_Msg
        {
            // Message from RTCW_Replace_DesignTableCol_Msg.
            get { return RTCSResource.LoadResource("RTCW_Replace_DesignTableCol_Msg"); }       
        }

        public static string Admin_MaximumTemperature
        {
            // Label from Admin_MaximumTemperature.
            get { return RTCSResource.LoadResource("Admin_MaximumTemperature"); }
        }

        public static string Admin_MinimumTemperature
        {
            // Label from Admin_MinimumTemperature.
            get { return RTCSResource.LoadResource("Admin_MinimumTemperature"); }
        }

        public static string Admin_MaximumPressure
        {
            // Label from Admin_MaximumPressure.
            get { return RTCSResource.LoadResource("Admin_MaximumPressure"); }
        }

        public static string Admin_MinimumPressure
        {
            // Label from Admin_MinimumPressure.
            get { return RTCSResource.LoadResource("Admin_MinimumPressure"); }
        }
        public static string ADMIN_TypeEditor_RemoveFolder
        {
            // Text from ADMIN_TypeEditor_RemoveFolder.
            get { return RTCSResource.LoadResource("ADMIN_TypeEditor_RemoveFolder"); }      
        }

        public static string ADMIN_String_FoundConfig
        {
            // Text from ADMIN_String_FoundConfig.
            get { return RTCSResource.LoadResource("ADMIN_String_FoundConfig"); }
        }
        public static string ADMIN_String_FoundComponents
        {
            // Text from ADMIN_String_FoundComponents.
            get { return RTCSResource.LoadResource("ADMIN_String_FoundComponents"); }
        }

        public static string ChkBox_ScanExcludedFolders_Tooltip
        {
            // Tooltip from ChkBox_ScanExcludedFolders_Tooltip, a key without the Admin prefix of
            // its checkbox.
            get { return RTCSResource.LoadResource("ChkBox_ScanExcludedFolders_Tooltip"); }      
        }

        public static string Admin_TypeEditorUI_ColumnName_AddComponents
        {
            // Header from Admin_TypeEditorUI_ColumnName_AddComponents.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_AddComponents"); }      
        }

        public static string Admin_TypeEditor_NotyetImport_New
        {
            // Message from Admin_TypeEditor_NotyetImport_New.
            get { return RTCSResource.LoadResource("Admin_TypeEditor_NotyetImport_New"); }      
        }

        public static string Admin_TypeEditor_Add_Components
        {
            // Text from Admin_TypeEditor_Add_Components.
            get { return RTCSResource.LoadResource("Admin_TypeEditor_Add_Components"); }       
        }

        public static string Admin_TypeEditor_Remove_Components
        {
            // Text from Admin_TypeEditor_Remove_Components.
            get { return RTCSResource.LoadResource("Admin_TypeEditor_Remove_Components"); }       
        }

        public static string Admin_ShowExistDbComps_Grid_ConfirmRemove
        {
            // Confirmation text from Admin_ShowExistDbComps_Grid_ConfirmRemove.
            get { return RTCSResource.LoadResource("Admin_ShowExistDbComps_Grid_ConfirmRemove"); }      
        }

        public static string RTCW_EXCEL_NOT_INSTALLED
        {
            // Message from RTCW_EXCEL_NOT_INSTALLED; the condition it reports is not checked here.
            get { return RTCSResource.LoadResource("RTCW_EXCEL_NOT_INSTALLED"); }       
        }

        public static string Admin_TypeEditorUI_GBHeader3
        {
            // Header from Admin_TypeEditorUI_GBHeader3.
            get { return RTCSResource.LoadResource("Admin_TypeEditorUI_GBHeader3"); }      
        }
 
        public static string CMM_ProgressBar_Synchronize_Msg1
        {
            // Numbered variant of the synchronize progress text, read from its own key.
            get { return RTCSResource.LoadResource("CMM_ProgressBar_Synchronize_Msg1"); }       
        }

        /// <summary>
        /// Convert Units
        /// </summary>
        public static string CMM_ChangeUnit_Tooltip_1
        {
            // Tooltip from CMM_ChangeUnit_Tooltip_1.
            get { return RTCSResource.LoadResource("CMM_ChangeUnit_Tooltip_1"); }     
        }

        public static string ADMIN_AttributeWin_Title_1
        {
            // Title from ADMIN_AttributeWin_Title_1.
            get { return RTCSResource.LoadResource("ADMIN_AttributeWin_Title_1"); }       
        }

        public static string ADMIN_ToolButton_Tip_1
        {
            // Tooltip from ADMIN_ToolButton_Tip_1.
            get { return RTCSResource.LoadResource("ADMIN_ToolButton_Tip_1"); }       
        }

        public static string RTCW_Part_Filter
        {
            // Filter text from RTCW_Part_Filter.
            get { return RTCSResource.LoadResource("RTCW_Part_Filter"); }       
        }

        public static string RTCW_Assembly_Filter
        {
            // Filter text from RTCW_Assembly_Filter.
            get { return RTCSResource.LoadResource("RTCW_Assembly_Filter"); }       
        }

        public static string RTCW_ItemsMissing_Msg
        {
            // Message from RTCW_ItemsMissing_Msg.
            get { return RTCSResource.LoadResource("RTCW_ItemsMissing_Msg"); }
        }

        public static string CLBW_PinNo_Exists
        {
            // Message from CLBW_PinNo_Exists.
            get { return RTCSResource.LoadResource("CLBW_PinNo_Exists"); }       
        }

        public static string CLBW_DuplicateOrEmpty_PinNo
        {
            // Message from CLBW_DuplicateOrEmpty_PinNo.
            get { return RTCSResource.LoadResource("CLBW_DuplicateOrEmpty_PinNo"); }      
        }

        public static string RTCW_SaveSaveAsAndCancel_Msg
        {
            // Message from RTCW_SaveSaveAsAndCancel_Msg.
            get { return RTCSResource.LoadResource("RTCW_SaveSaveAsAndCancel_Msg"); }       
        }

        public static string CWLW_Excel_Setting_Note
        {
            // Note text from CWLW_Excel_Setting_Note.
            get { return RTCSResource.LoadResource("CWLW_Excel_Setting_Note"); }       
        }

        public static string CVLW_String_Black
        {
            // Colour name from CVLW_String_Black.
            get { return RTCSResource.LoadResource("CVLW_String_Black"); }       
        }

        public static string CVLW_String_Yellow
        {
            // Colour name from CVLW_String_Yellow.
            get { return RTCSResource.LoadResource("CVLW_String_Yellow"); }      
        }
        public static string ADMIN_Select_Component_Configuration
        {
            // Message from ADMIN_Select_Component_Configuration.
            get { return RTCSResource.LoadResource("ADMIN_Select_Component_Configuration"); }
        }

        public static string ADMIN_Invalid_Size_Configurations
        {
            // Message from ADMIN_Invalid_Size_Configurations.
            get { return RTCSResource.LoadResource("ADMIN_Invalid_Size_Configurations"); }
        }

        public static string ADMIN_Selected_Invalid_Size_Configuration
        {
            // Message from ADMIN_Selected_Invalid_Size_Configuration.
            get { return RTCSResource.LoadResource("ADMIN_Selected_Invalid_Size_Configuration"); }
        }

        public static string CMM_3dX_RUNSOLID_ERROR
        {
            // Message from CMM_3dX_RUNSOLID_ERROR.
            get { return RTCSResource.LoadResource("CMM_3dX_RUNSOLID_ERROR"); }
        }

        /// <summary>
        /// Termination Type:
        /// </summary>
        public static string CLIB_Column_TerminationType
        {
            // Header from CLIB_Column_TerminationType.
            get { return RTCSResource.LoadResource("CLIB_Column_TerminationType"); }
        }
        /// <summary>
        /// Ferrule
        /// </summary>
        public static string CLIB_TerminationType_Ferrule
        {
            // Termination type name from CLIB_TerminationType_Ferrule; callers comparing it
            // against stored data get language-dependent text.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_Ferrule"); }
        }

        /// <summary>
        /// Fork
        /// </summary>
        public static string CLIB_TerminationType_Fork
        {
            // Termination type name from CLIB_TerminationType_Fork.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_Fork"); }
        }

        /// <summary>
        /// Female Bullet
        /// </summary>
        public static string CLIB_TerminationType_FemaleBullet
        {
            // Termination type name from CLIB_TerminationType_FemaleBullet.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_FemaleBullet"); }
        }

        /// <summary>
        /// Female Tab
        /// </summary>
        public static string CLIB_TerminationType_FemaleTab
        {
            // Termination type name from CLIB_TerminationType_FemaleTab.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_FemaleTab"); }
        }

        /// <summary>
        /// Male Bullet
        /// </summary>
        public static string CLIB_TerminationType_MaleBullet
        {
            // Termination type name from CLIB_TerminationType_MaleBullet.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_MaleBullet"); }
        }

        /// <summary>
        /// Male Tab
        /// </summary>
        public static string CLIB_TerminationType_MaleTab
        {
            // Termination type name from CLIB_TerminationType_MaleTab.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_MaleTab"); }
        }

        /// <summary>
        /// Pin
        /// </summary>
        public static string CLIB_TerminationType_Pin
        {
            // Termination type name from CLIB_TerminationType_Pin.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_Pin"); }
        }

        /// <summary>
        /// Ring
        /// </summary>
        public static string CLIB_TerminationType_Ring
        {
            // Termination type name from CLIB_TerminationType_Ring.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_Ring"); }
        }

        /// <summary>
        /// Splice
        /// </summary>
        public static string CLIB_TerminationType_Splice
        {
            // Termination type name from CLIB_TerminationType_Splice.
            get { return RTCSResource.LoadResource("CLIB_TerminationType_Splice"); }
        }

        /// <summary>
        /// Blank
        /// </summary>
        public static string CVLW_Unit_Blank
        {
            // Unit label from CVLW_Unit_Blank; CLIB_Unit_Blank below is a separate key.
            get { return RTCSResource.LoadResource("CVLW_Unit_Blank"); }
        }

        /// <summary>
        /// kg/incĥ3
        /// </summary>
        public static string CVLW_Unit_KGINCH3
        {
            // Density unit label from CVLW_Unit_KGINCH3, returned without any conversion factor.
            get { return RTCSResource.LoadResource("CVLW_Unit_KGINCH3"); }
        }

        /// <summary>
        /// kg/m̂3
        /// </summary>
        public static string CVLW_Unit_KGM3
        {
            // Density unit label from CVLW_Unit_KGM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_KGM3"); }
        }

        /// <summary>
        /// kg/mm̂3
        /// </summary>
        public static string CVLW_Unit_KGMM3
        {
            // Density unit label from CVLW_Unit_KGMM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_KGMM3"); }
        }

        /// <summary>
        /// kg/cm̂3
        /// </summary>
        public static string CVLW_Unit_KGCM3
        {
            // Density unit label from CVLW_Unit_KGCM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_KGCM3"); }
        }

        /// <summary>
        /// mg/incĥ3
        /// </summary>
        public static string CVLW_Unit_MGINCH3
        {
            // Density unit label from CVLW_Unit_MGINCH3.
            get { return RTCSResource.LoadResource("CVLW_Unit_MGINCH3"); }
        }

        /// <summary>
        /// mg/m̂3
        /// </summary>
        public static string CVLW_Unit_MGM3
        {
            // Density unit label from CVLW_Unit_MGM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_MGM3"); }
        }

        /// <summary>
        /// mg/mm̂3
        /// </summary>
        public static string CVLW_Unit_MGMM3
        {
            // Density unit label from CVLW_Unit_MGMM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_MGMM3"); }
        }

        /// <summary>
        /// mg/cm̂3
        /// </summary>
        public static string CVLW_Unit_MGCM3
        {
            // Density unit label from CVLW_Unit_MGCM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_MGCM3"); }
        }

        /// <summary>
        /// g/incĥ3
        /// </summary>
        public static string CVLW_Unit_GINCH3
        {
            // Density unit label from CVLW_Unit_GINCH3.
            get { return RTCSResource.LoadResource("CVLW_Unit_GINCH3"); }
        }

        /// <summary>
        /// g/m̂3
        /// </summary>
        public static string CVLW_Unit_GM3
        {
            // Density unit label from CVLW_Unit_GM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_GM3"); }
        }

        /// <summary>
        /// g/mm̂3
        /// </summary>
        public static string CVLW_Unit_GMM3
        {
            // Density unit label from CVLW_Unit_GMM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_GMM3"); }
        }

        /// <summary>
        /// g/cm̂3
        /// </summary>
        public static string CVLW_Unit_GCM3
        {
            // Density unit label from CVLW_Unit_GCM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_GCM3"); }
        }

        /// <summary>
        /// lb/incĥ3
        /// </summary>
        public static string CVLW_Unit_LBINCH3
        {
            // Density unit label from CVLW_Unit_LBINCH3.
            get { return RTCSResource.LoadResource("CVLW_Unit_LBINCH3"); }
        }

        /// <summary>
        /// lb/m̂3
        /// </summary>
        public static string CVLW_Unit_LBM3
        {
            // Density unit label from CVLW_Unit_LBM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_LBM3"); }
        }

        /// <summary>
        /// lb/mm̂3
        /// </summary>
        public static string CVLW_Unit_LBMM3
        {
            // Density unit label from CVLW_Unit_LBMM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_LBMM3"); }
        }

        /// <summary>
        /// lb/cm̂3
        /// </summary>
        public static string CVLW_Unit_LBCM3
        {
            // Density unit label from CVLW_Unit_LBCM3.
            get { return RTCSResource.LoadResource("CVLW_Unit_LBCM3"); }
        }
        
        /// <summary>
        /// Blank
        /// </summary>
        public static string CLIB_Unit_Blank
        {
            // Unit label from CLIB_Unit_Blank.
            get { return RTCSResource.LoadResource("CLIB_Unit_Blank"); }
        }

        /// <summary>
        /// kg / inch
        /// </summary>
        public static string CLIB_Unit_KGPERINCH
        {
            // Mass-per-length unit label from CLIB_Unit_KGPERINCH; only the label is supplied, not
            // the factor.
            get { return RTCSResource.LoadResource("CLIB_Unit_KGPERINCH"); }
        }

        /// <summary>
        /// kg/m
        /// </summary>
        public static string CLIB_Unit_KGPERM
        {
            // Mass-per-length unit label from CLIB_Unit_KGPERM.
            get { return RTCSResource.LoadResource("CLIB_Unit_KGPERM"); }
        }

        /// <summary>
        ///  kg/mm
        /// </summary>
        public static string CLIB_Unit_KGPERMM
        {
            // Mass-per-length unit label from CLIB_Unit_KGPERMM.
            get { return RTCSResource.LoadResource("CLIB_Unit_KGPERMM"); }
        }

        /// <summary>
        /// kg/cm
        /// </summary>
        public static string CLIB_Unit_KGPERCM
        {
            // Mass-per-length unit label from CLIB_Unit_KGPERCM.
            get { return RTCSResource.LoadResource("CLIB_Unit_KGPERCM"); }
        }

        /// <summary>
        /// mg/inch
        /// </summary>
        public static string CLIB_Unit_MGPERINCH
        {
            // Mass-per-length unit label from CLIB_Unit_MGPERINCH.
            get { return RTCSResource.LoadResource("CLIB_Unit_MGPERINCH"); }
        }

        /// <summary>
        ///  mg/m
        /// </summary>
        public static string CLIB_Unit_MGPERM
        {
            // Mass-per-length unit label from CLIB_Unit_MGPERM.
            get { return RTCSResource.LoadResource("CLIB_Unit_MGPERM"); }
        }

        /// <summary>
        /// mg/mm
        /// </summary>
        public static string CLIB_Unit_MGPERMM
        {
            // Mass-per-length unit label from CLIB_Unit_MGPERMM.
            get { return RTCSResource.LoadResource("CLIB_Unit_MGPERMM"); }
        }

        /// <summary>
        /// mg/cm
        /// </summary>
        public static string CLIB_Unit_MGPERCM
        {
            // Mass-per-length unit label from CLIB_Unit_MGPERCM.
            get { return RTCSResource.LoadResource("CLIB_Unit_MGPERCM"); }
        }
        
        /// <summary>
        /// g / inch
        /// </summary>
        public static string CLIB_Unit_GPERINCH
        {
            // Mass-per-length unit label from CLIB_Unit_GPERINCH.
            get { return RTCSResource.LoadResource("CLIB_Unit_GPERINCH"); }
        }

        /// <summary>
        /// g/m
        /// </summary>
        public static string CLIB_Unit_GPERM
        {
            // Mass-per-length unit label from CLIB_Unit_GPERM.
            get { return RTCSResource.LoadResource("CLIB_Unit_GPERM"); }
        }

        /// <summary>
        /// g/mm
        /// </summary>
        public static string CLIB_Unit_GPERMM
        {
            // Mass-per-length unit label from CLIB_Unit_GPERMM.
            get { return RTCSResource.LoadResource("CLIB_Unit_GPERMM"); }
        }

        /// <summary>
        /// g/cm
        /// </summary>
        public static string CLIB_Unit_GPERCM
        {
            // Mass-per-length unit label from CLIB_Unit_GPERCM.
            get { return RTCSResource.LoadResource("CLIB_Unit_GPERCM"); }
        }

        /// <summary>
        /// lb / inch
        /// </summary>
        public static string CLIB_Unit_LBPERINCH
        {
            // Mass-per-length unit label from CLIB_Unit_LBPERINCH.
            get { return RTCSResource.LoadResource("CLIB_Unit_LBPERINCH"); }
        }

        /// <summary>
        /// lb/m
        /// </summary>
        public static string CLIB_Unit_LBPERM
        {
            // Mass-per-length unit label from CLIB_Unit_LBPERM.
            get { return RTCSResource.LoadResource("CLIB_Unit_LBPERM"); }
        }

        /// <summary>
        /// lb/mm
        /// </summary>
        public static string CLIB_Unit_LBPERMM
        {
            // Mass-per-length unit label from CLIB_Unit_LBPERMM.
            get { return RTCSResource.LoadResource("CLIB_Unit_LBPERMM"); }
        }

        /// <summary>
        /// lb/cm
        /// </summary>
        public static string CLIB_Unit_LBPERCM
        {
            // Mass-per-length unit label from CLIB_Unit_LBPERCM.
            get { return RTCSResource.LoadResource("CLIB_Unit_LBPERCM"); }
        }       
    
        // PDM connection messages
        public static string FILE_UPLOADTOPLATFORM_ERROR
        {
            // Error text from FILE_UPLOADTOPLATFORM_ERROR; the upload it reports on happens
            // elsewhere.
            get { return RTCSResource.LoadResource("FILE_UPLOADTOPLATFORM_ERROR"); }
        }

        public static string CMM_STILL_SAVEQUESTION
        {
            // Question text from CMM_STILL_SAVEQUESTION.
            get { return RTCSResource.LoadResource("CMM_STILL_SAVEQUESTION"); }
        }

        public static string CMM_UPLOADTOPLATFORM_WARNING
        {
            // Warning from CMM_UPLOADTOPLATFORM_WARNING.
            get { return RTCSResource.LoadResource("CMM_UPLOADTOPLATFORM_WARNING"); }
        }

        /// <summary>
        /// Close
        /// </summary>
        public static string CMM_String_Close
        {
            // Button text from CMM_String_Close.
            get { return RTCSResource.LoadResource("CMM_String_Close"); }
        }

        public static string RLM_IDS_SWE_DEFLT_CPoint
        {
            // Text from RLM_IDS_SWE_DEFLT_CPoint; the mixed-case CPoint must match the resource
            // property.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_DEFLT_CPoint"); }
        }

        public static string RLM_IDS_SWE_CABLE_CPOINT_EWCABLEPOINT
        {
            // Text from RLM_IDS_SWE_CABLE_CPOINT_EWCABLEPOINT.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CABLE_CPOINT_EWCABLEPOINT"); }
        }

        public static string RLM_MSG_CONNECTION_DEFLT_CP_TOOLTIP
        {
            // Tooltip from RLM_MSG_CONNECTION_DEFLT_CP_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_MSG_CONNECTION_DEFLT_CP_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_CP_CKT_INFO_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_CP_CKT_INFO_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CP_CKT_INFO_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_CP_ELE_MF_REF_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_CP_ELE_MF_REF_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CP_ELE_MF_REF_TOOLTIP"); }
        }

        public static string RLM_IDS_SWE_CABLE_EW_CP_TOOLTIP
        {
            // Tooltip from RLM_IDS_SWE_CABLE_EW_CP_TOOLTIP.
            get { return RTCSResource.LoadResource("RLM_IDS_SWE_CABLE_EW_CP_TOOLTIP"); }
        }

        public static string RTCW_FuncPoint_AddCP
        {
            // Text from RTCW_FuncPoint_AddCP.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_AddCP"); }
        }

        public static string RTCW_FuncPoint_Option_None
        {
            // Option text from RTCW_FuncPoint_Option_None.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_Option_None"); }
        }

        public static string RTCW_FuncPoint_Option_Sl_CP
        {
            // Option text from RTCW_FuncPoint_Option_Sl_CP.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_Option_Sl_CP"); }
        }

        public static string RTCW_CPConfigTip_ADD_CP
        {
            // Tooltip from RTCW_CPConfigTip_ADD_CP.
            get { return RTCSResource.LoadResource("RTCW_CPConfigTip_ADD_CP"); }
        }

        public static string RTCW_CPConfigTip_Option_None
        {
            // Tooltip from RTCW_CPConfigTip_Option_None.
            get { return RTCSResource.LoadResource("RTCW_CPConfigTip_Option_None"); }
        }

        public static string RTCW_CPConfigTip_Sl_CP
        {
            // Tooltip from RTCW_CPConfigTip_Sl_CP.
            get { return RTCSResource.LoadResource("RTCW_CPConfigTip_Sl_CP"); }
        }

        public static string RTCW_String_RedInfor_New
        {
            // Newer variant of the red explanation; RTCW_String_RedInfor keeps its own entry.
            get { return RTCSResource.LoadResource("RTCW_String_RedInfor_New"); }
        }

        public static string RTCW_String_BlueInfor_New
        {
            // Newer variant of the blue explanation, read from its own key.
            get { return RTCSResource.LoadResource("RTCW_String_BlueInfor_New"); }
        }

        public static string RTCW_FuncPoint_RT_CREATION_GB_Title
        {
            // Group title from RTCW_FuncPoint_RT_CREATION_GB_Title.
            get { return RTCSResource.LoadResource("RTCW_FuncPoint_RT_CREATION_GB_Title"); }
        }

        public static string CMM_ROUTING_UPLOADTOPLATFORM_SYNCHRONIZE
        {
            // Message from CMM_ROUTING_UPLOADTOPLATFORM_SYNCHRONIZE.
            get { return RTCSResource.LoadResource("CMM_ROUTING_UPLOADTOPLATFORM_SYNCHRONIZE"); }
        }

        public static string Msg_DBUpdate_2021Connected
        {
            // Message text read under its own key; the digits are part of the key string.
            get { return RTCSResource.LoadResource("Msg_DBUpdate_2021Connected"); }
        }

        public static string Msg_RLM_CLOSE
        {
            // Message from Msg_RLM_CLOSE.
            get { return RTCSResource.LoadResource("Msg_RLM_CLOSE"); }
        }

        public static string RTCW_GridTable_AddButton
        {
            // Button text from RTCW_GridTable_AddButton.
            get { return RTCSResource.LoadResource("RTCW_GridTable_AddButton"); }
        }

        public static string RTCW_GridTable_Modify_Column
        {
            // Text from RTCW_GridTable_Modify_Column.
            get { return RTCSResource.LoadResource("RTCW_GridTable_Modify_Column"); }
        }

        public static string RTCW_CPointTable_Optional_Text
        {
            // Text from RTCW_CPointTable_Optional_Text, separate from RTCW_String_Optional at the
            // end.
            get { return RTCSResource.LoadResource("RTCW_CPointTable_Optional_Text"); }
        }

        public static string RTCW_GridPointsTable_ColName1
        {
            // Header from RTCW_GridPointsTable_ColName1.
            get { return RTCSResource.LoadResource("RTCW_GridPointsTable_ColName1"); }
        }

        public static string CMM_Type_RPoint
        {
            // Type name from CMM_Type_RPoint.
            get { return RTCSResource.LoadResource("CMM_Type_RPoint"); }
        }

        public static string RTCW_MateReferenceType_DisplayName
        {
            // Display name from RTCW_MateReferenceType_DisplayName.
            get { return RTCSResource.LoadResource("RTCW_MateReferenceType_DisplayName"); }
        }

        public static string RTCW_AddCompTo_LibFile
        {
            // Text from RTCW_AddCompTo_LibFile.
            get { return RTCSResource.LoadResource("RTCW_AddCompTo_LibFile"); }
        }

        public static string RTCW_Save_Location
        {
            // Text from RTCW_Save_Location.
            get { return RTCSResource.LoadResource("RTCW_Save_Location"); }
        }

        public static string RTCW_Save_In_Library
        {
            // Text from RTCW_Save_In_Library.
            get { return RTCSResource.LoadResource("RTCW_Save_In_Library"); }
        }

        public static string RTCW_Save_To_Database
        {
            // Text from RTCW_Save_To_Database.
            get { return RTCSResource.LoadResource("RTCW_Save_To_Database"); }
        }

        public static string CMM_Part_Or_Assembly
        {
            // Text from CMM_Part_Or_Assembly.
            get { return RTCSResource.LoadResource("CMM_Part_Or_Assembly"); }
        }

        public static string CMM_Save_Part_Or_Assembly
        {
            // Text from CMM_Save_Part_Or_Assembly.
            get { return RTCSResource.LoadResource("CMM_Save_Part_Or_Assembly"); }
        }

        public static string CMM_SaveAs_Part_Or_Assembly
        {
            // Text from CMM_SaveAs_Part_Or_Assembly.
            get { return RTCSResource.LoadResource("CMM_SaveAs_Part_Or_Assembly"); }
        }

        public static string CMM_Close_Wizard
        {
            // Message from CMM_Close_Wizard.
            get { return RTCSResource.LoadResource("CMM_Close_Wizard"); }
        }

        public static string CMM_Close_Routing_CompWizard
        {
            // Message from CMM_Close_Routing_CompWizard.
            get { return RTCSResource.LoadResource("CMM_Close_Routing_CompWizard"); }
        }

        public static string CMM_Close_Wizard_Return_RLM
        {
            // Message from CMM_Close_Wizard_Return_RLM.
            get { return RTCSResource.LoadResource("CMM_Close_Wizard_Return_RLM"); }
        }

        public static string CMM_Close_RLM
        {
            // Message from CMM_Close_RLM.
            get { return RTCSResource.LoadResource("CMM_Close_RLM"); }
        }

        public static string CMM_Close_RCW_RLM
        {
            // Message from CMM_Close_RCW_RLM.
            get { return RTCSResource.LoadResource("CMM_Close_RCW_RLM"); }
        }

        public static string CMM_Restart_wizard
        {
            // Text from CMM_Restart_wizard, separate from CMM_Restart_the_wizard below.
            get { return RTCSResource.LoadResource("CMM_Restart_wizard"); }
        }

        public static string CMM_Restart_the_wizard
        {
            // Text from CMM_Restart_the_wizard.
            get { return RTCSResource.LoadResource("CMM_Restart_the_wizard"); }
        }

        public static string CheckBox_Do_Not_Show_again
        {
            // Checkbox caption from CheckBox_Do_Not_Show_again; whether the choice is stored is
            // not handled here.
            get { return RTCSResource.LoadResource("CheckBox_Do_Not_Show_again"); }
        }

        public static string CMM_Type_CPoint
        {
            // Type name from CMM_Type_CPoint.
            get { return RTCSResource.LoadResource("CMM_Type_CPoint"); }
        }

        public static string RTCW_MateReference_DisplayName
        {
            // Display name from RTCW_MateReference_DisplayName.
            get { return RTCSResource.LoadResource("RTCW_MateReference_DisplayName"); }
        }

        public static string CMM_MateRefType_Default
        {
            // Text from CMM_MateRefType_Default.
            get { return RTCSResource.LoadResource("CMM_MateRefType_Default"); }
        }

        public static string RTCW_SaveOptions_DisplayName
        {
            // Display name from RTCW_SaveOptions_DisplayName.
            get { return RTCSResource.LoadResource("RTCW_SaveOptions_DisplayName"); }
        }

        public static string RTCW_AddRP_ToolTip
        {
            // Tooltip from RTCW_AddRP_ToolTip.
            get { return RTCSResource.LoadResource("RTCW_AddRP_ToolTip"); }
        }

        public static string Msg_Components_Uploaded
        {
            // Message from Msg_Components_Uploaded.
            get { return RTCSResource.LoadResource("Msg_Components_Uploaded"); }
        }

        public static string Msg_Components_Not_Uploaded
        {
            // Message from Msg_Components_Not_Uploaded.
            get { return RTCSResource.LoadResource("Msg_Components_Not_Uploaded"); }
        }

        public static string Msg_Component_Status
        {
            // Message from Msg_Component_Status.
            get { return RTCSResource.LoadResource("Msg_Component_Status"); }
        }

        public static string RTCW_GridMateTable_ColName2
        {
            // Header from RTCW_GridMateTable_ColName2.
            get { return RTCSResource.LoadResource("RTCW_GridMateTable_ColName2"); }
        }

        public static string RTCW_GridMateTable_ColName3
        {
            // Header from RTCW_GridMateTable_ColName3.
            get { return RTCSResource.LoadResource("RTCW_GridMateTable_ColName3"); }
        }

        public static string RTCW_GridGeometryTable_ColName1
        {
            // Header from RTCW_GridGeometryTable_ColName1.
            get { return RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName1"); }
        }

        public static string RTCW_GridGeometryTable_ColName2
        {
            // Header from RTCW_GridGeometryTable_ColName2.
            get { return RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName2"); }
        }

        public static string RTCW_GridGeometryTable_ColName3
        {
            // Header from RTCW_GridGeometryTable_ColName3.
            get { return RTCSResource.LoadResource("RTCW_GridGeometryTable_ColName3"); }
        }

        public static string CMM_ROUTING_UPLOADED_TO_PLATFORM
        {
            // Message from CMM_ROUTING_UPLOADED_TO_PLATFORM.
            get { return RTCSResource.LoadResource("CMM_ROUTING_UPLOADED_TO_PLATFORM"); }
        }

        public static string CMM_ROUTING_NOT_UPLOADED_TO_PLATFORM
        {
            // Message from CMM_ROUTING_NOT_UPLOADED_TO_PLATFORM.
            get { return RTCSResource.LoadResource("CMM_ROUTING_NOT_UPLOADED_TO_PLATFORM"); }
        }

        public static string CMM_SaveSuccessMsg
        {
            // Message from CMM_SaveSuccessMsg.
            get { return RTCSResource.LoadResource("CMM_SaveSuccessMsg"); }
        }

        public static string CMM_SaveSuccessful_Msg_Subtext
        {
            // Subtext from CMM_SaveSuccessful_Msg_Subtext, read separately from the main success
            // message.
            get { return RTCSResource.LoadResource("CMM_SaveSuccessful_Msg_Subtext"); }
        }       
         
        public static string CMM_Batch_Save_To_3DExperience
        {
            // Text from CMM_Batch_Save_To_3DExperience.
            get { return RTCSResource.LoadResource("CMM_Batch_Save_To_3DExperience"); }
        }

        public static string RTCW_String_Optional
        {
            // Text from RTCW_String_Optional, the last key read through LoadResource in this
            // class.
            get { return RTCSResource.LoadResource("RTCW_String_Optional"); }
        }
        #endregion
        #endregion Property
    }
}
