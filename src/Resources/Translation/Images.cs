/*
 * Loads localized JPEG images from a satellite assembly kept in a per-language folder beside the
 * application's entry executable. Culture, ResPath and ResAssembly build the path from the current
 * UI language, load that assembly, and fall back to the "en" folder when the language's file is
 * missing. Every bitmap property repeats the same steps: fetch ResAssembly again, open a manifest
 * resource stream by its bare file name, and decode it into a Bitmap, returning null when the
 * resource is absent. Nothing is cached, so each property read repeats the load and the decode and
 * hands back a new Bitmap.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using RaltaLia.Instruments.GaldaRio;
using System.IO;
using System.Globalization;
using System.Diagnostics;

namespace RaltaLia.Instruments.GaldaRio.Resources.Translation
{
    class Images
    {
        /// <summary>
        /// Begins with a backslash so it can be appended straight after the culture folder name.
        /// </summary>
        static string res = "\\GaldaRio.ExternalRes.dll";
        /// <summary>
        /// Computed once when the class is first used, with a trailing backslash so a folder name
        /// can follow directly; if Assembly.GetEntryAssembly() returns null, as it can under an
        /// unmanaged host, the type initializer throws and no member of this class can be used.
        /// </summary>
        static string entryAssemblyFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\";

        #region Functions
        internal static String Culture
        {
            get
            {
                // Only the two-letter language code is used, so regional variants share one
                // folder: fr-FR and fr-CA both give "fr", and the invariant culture gives "iv".
                return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            }
        }

        internal static String ResPath
        {
            get
            {
                // Example: an executable in C:\App with a French UI resolves to
                // C:\App\fr\GaldaRio.ExternalRes.dll.
                return entryAssemblyFolder + Culture + res;
            }
        }

        internal static Assembly ResAssembly
        {
            get
            {
                Assembly asm = null;

                try
                {
                    // Only FileNotFoundException leads to the fallback; other load failures, such
                    // as a malformed file, propagate to whoever read the bitmap property.
                    asm = Assembly.LoadFrom(ResPath);
                }
                catch (FileNotFoundException ex)
                {
                    // Fallback to the English folder, e.g. C:\App\en\GaldaRio.ExternalRes.dll;
                    // this load has no handler, so if the English file is also missing the
                    // exception escapes and the trace line below is never written.
                    asm = Assembly.LoadFrom(entryAssemblyFolder + "en\\" + res);
                    Trace.WriteLine("GaldaRioImageRes: " + ex.ToString());
                }


                // asm is non-null here, since each branch either loads an assembly or throws.
                return asm;
            }
        }
        #endregion Functions

        #region Bitmaps
        internal static System.Drawing.Bitmap HydroGen_DeadBus_Facade
        {
            get
            {
                // Resource names carry no namespace prefix, so the images must be embedded in the
                // satellite assembly under exactly these names; GetManifestResourceStream returns
                // null for a name it does not hold, which becomes a null Bitmap here.
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_DeadBus_Facade.jpg");

                // The stream is left open because Image.FromStream needs it for the lifetime of
                // the returned image; disposing it early would make later drawing of the bitmap
                // fail.
                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        /// <summary>
        /// Each getter below follows the same pattern, differing only in the resource name, so a
        /// renamed or missing image shows up only as a null return at run time, never as a build
        /// error.
        /// </summary>
        internal static System.Drawing.Bitmap HydroGen_InfiniteBusBal_Facade
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_InfiniteBusBal_Facade.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_InfiniteBusBal
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_InfiniteBusBal.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_InfiniteBus_Facade
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_InfiniteBus_Facade.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_InfiniteBus
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_InfiniteBus.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_DeadBus
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_DeadBus.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        /// <summary>
        /// Each read returns a separate Bitmap, so a caller that keeps one is responsible for
        /// disposing it.
        /// </summary>
        internal static System.Drawing.Bitmap HydroGen_AVR_InfiniteBusBal
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_AVR_InfiniteBusBal.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_AVR_InfiniteBus
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_AVR_InfiniteBus.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_AVR_DeadBus
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_AVR_DeadBus.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        /// <summary>
        /// Reading this or any other image property runs ResAssembly again, including its fallback
        /// and trace output, so a missing language folder is logged once per image read.
        /// </summary>
        internal static System.Drawing.Bitmap HydroGen_Speed_Governor
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Speed_Governor.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_Speed_Governor_InfiniteBus
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Speed_Governor_InfiniteBus.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
       
        /// <summary>
        /// The Scada set keeps the same naming scheme with an added Scada segment; manifest
        /// resource lookups are case-sensitive, so embedded names must match character for
        /// character.
        /// </summary>
        internal static System.Drawing.Bitmap HydroGen_Scada_DeadBus_Facade
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_DeadBus_Facade.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_Scada_InfiniteBusBal_Facade
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_InfiniteBusBal_Facade.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_Scada_InfiniteBus_Facade
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_InfiniteBus_Facade.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_Scada_DeadBus
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_DeadBus.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_Scada_InfiniteBusBal
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_InfiniteBusBal.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_Scada_InfiniteBus
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_InfiniteBus.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        /// <summary>
        /// Among the bitmaps here, Schematic images exist only in the Scada set.
        /// </summary>
        internal static System.Drawing.Bitmap HydroGen_Scada_DeadBus_Schematic
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_DeadBus_Schematic.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_Scada_InfiniteBusBal_Schematic
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_InfiniteBusBal_Schematic.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        internal static System.Drawing.Bitmap HydroGen_Scada_InfiniteBus_Schematic
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_InfiniteBus_Schematic.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }
        #endregion

        #region Additional Bitmaps for Gen Parallel Mode

        /// <summary>
        /// These paralleling images use the same lookup and return null when missing; the English
        /// fallback applies only when a whole localized file is absent, not when one image is
        /// missing from an existing localized assembly, so each new name must be embedded in every
        /// language's assembly.
        /// </summary>
        internal static System.Drawing.Bitmap HydroGen_GenParalleling_Facade
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_GenParalleling_Facade.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_GenParalleling
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_GenParalleling.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_AVR_GenParalleling
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_AVR_GenParalleling.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_Scada_GenParalleling_Facade
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_GenParalleling_Facade.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        internal static System.Drawing.Bitmap HydroGen_Scada_GenParalleling
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_GenParalleling.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        /// <summary>
        /// Image.FromStream throws ArgumentException when the embedded bytes are not a valid image,
        /// so a corrupt resource surfaces as an exception, not as a null.
        /// </summary>
        internal static System.Drawing.Bitmap HydroGen_Scada_GenParalleling_Schematic
        {
            get
            {
                System.IO.Stream stream = ResAssembly.GetManifestResourceStream("HydroGen_Scada_GenParalleling_Schematic.jpg");

                if (stream != null)
                    return (System.Drawing.Bitmap)System.Drawing.Image.FromStream(stream);
                else
                    return null;
            }
        }

        #endregion




    }
}
