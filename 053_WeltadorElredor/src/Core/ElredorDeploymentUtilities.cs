namespace Weltador.Elredor.Core
{
    public sealed class ElredorDeploymentUtilities
    {
        static bool invoked;
        static bool isClickOnceDeployed;

        ElredorDeploymentUtilities()
        {
        }

        public static bool IsClickOnceDeployed
        {
            get
            {
                // The value is read once and cached for the life of the process. The flag pair is
                // not synchronized; a race only repeats the same read.
                if (!invoked)
                {
                    invoked = true;
                    // Without the ClickOnce assemblies (Mono) the process is not ClickOnce deployed.
                    isClickOnceDeployed = System.Type.GetType("System.Deployment.Application.ApplicationDeployment, System.Deployment") != null && ReadIsNetworkDeployed();
                }
                return isClickOnceDeployed;
            }
        }

        // A method of its own, so that System.Deployment is only loaded when it is there.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static bool ReadIsNetworkDeployed()
        {
            return System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed;
        }
    }
}
