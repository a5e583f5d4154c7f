/*
 * Delegate shape for handlers that receive a sender and RegistrationEventArgs holding a license.
 */
namespace MPMM
{       
    public delegate void RegistrationSuccessfulEventHandler(object sender, RegistrationEventArgs e);
}
