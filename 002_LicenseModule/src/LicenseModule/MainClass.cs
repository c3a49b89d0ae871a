/*
 * Constructing this class shows the activation window to the user.
 */
using LicenseModule.View;

namespace LicenseModule {
    public class MainClass {
        public MainClass() {
            ActivationWindow activationWindow = new ActivationWindow();
            // Modal call, so the constructor returns only after the window closes.
            activationWindow.ShowDialog();
            
        }
    }
}
