using System;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Settings;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// What the picture windows and panels (diagram, SCADA view, AVR, speed governor, schematic)
    /// share: the module form, the current function type and its pictures, and running an update
    /// on the UI thread. Used once the application object exists.
    /// </summary>
    internal static class GaldaRioViewHelper
    {
        #region Properties
        /// <summary>
        /// The module form (the application's main form).
        /// </summary>
        internal static GaldaRioModuleForm ModuleForm
        {
            get
            {
                return (GaldaRioModuleForm)GaldaRio.GetApp().MainForm;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Calls refresh on the owner's UI thread each time the function type changes.
        /// </summary>
        /// <param name="owner">Control whose UI thread runs refresh.</param>
        /// <param name="refresh">Update to run.</param>
        internal static void FollowGeneratorCtrlType(Control owner, MethodInvoker refresh)
        {
            ModuleForm.SettingsGeneratorCtrl["GeneratorCtrlType"].SettingsChanged +=
                new SettingsHandler(delegate { RunOnUiThread(owner, refresh); });
        }

        /// <summary>
        /// Gives the value that belongs to the current function type: one per hydro function type,
        /// default (null) for the others.
        /// </summary>
        internal static T ForGeneratorCtrlType<T>(Func<T> deadBus, Func<T> infiniteBusBal,
                                                  Func<T> infiniteBus, Func<T> genParalleling)
        {
            switch ((LVEmsGeneratorCtrl.FunctionType)ModuleForm.SettingsGeneratorCtrl["GeneratorCtrlType"].Value)
            {
                case LVEmsGeneratorCtrl.FunctionType.DeadBus:
                    return deadBus();

                case LVEmsGeneratorCtrl.FunctionType.InfiniteBusBalance:
                    return infiniteBusBal();

                case LVEmsGeneratorCtrl.FunctionType.InfiniteBusIncrement:
                    return infiniteBus();

                case LVEmsGeneratorCtrl.FunctionType.GenParallelingTest:
                    return genParalleling();

                default:
                    return default(T);
            }
        }

        /// <summary>
        /// Shows a new picture (may be null) and releases the one it replaces.
        /// </summary>
        internal static void SetImage(PictureBox pictureBox, Image image)
        {
            Image previous = pictureBox.Image;
            pictureBox.Image = image;
            if (previous != null && previous != image)
            {
                previous.Dispose();
            }
        }

        /// <summary>
        /// Runs the action on the owner's UI thread: from another thread, queued (or, with wait,
        /// run and waited for); at once on the UI thread or while the owner has no handle yet.
        /// </summary>
        internal static void RunOnUiThread(Control owner, MethodInvoker action, bool wait = false)
        {
            if (owner.InvokeRequired && wait)
            {
                owner.Invoke(action);
            }
            else if (owner.InvokeRequired)
            {
                owner.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
        #endregion
    }
}
