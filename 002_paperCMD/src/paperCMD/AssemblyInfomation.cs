using System;
using System.Deployment.Application;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace paperCMD
{
    /// <summary>
    /// The program's version for the About box
    /// </summary>
    public static class AssemblyInfomation
    {
        /// <summary>
        /// The ClickOnce version where the program was deployed by ClickOnce, else the version of the program's assembly
        /// </summary>
        public static string GetVersion()
        {
            try
            {
                string deployedVersion = GetDeployedVersion();
                if (deployedVersion != null)
                    return deployedVersion;
            }
            catch (TypeLoadException)
            {
                // no ClickOnce here (mono's System.Deployment has no ApplicationDeployment)
            }
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Keeping this out of line means the reference to ApplicationDeployment is resolved only
        /// when this method is compiled. That happens at the call inside the try of GetVersion,
        /// where the TypeLoadException is caught.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetDeployedVersion()
        {
            // This is null when the program was not deployed by ClickOnce, and GetVersion then
            // uses the assembly version.
            return ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString() : null;
        }
    }
}
