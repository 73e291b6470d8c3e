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
                    isClickOnceDeployed = System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed;
                }
                return isClickOnceDeployed;
            }
        }
    }
}
