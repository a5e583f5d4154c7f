/*
 * Event data that carries the ExtendedLicense given at construction; License returns that same
 * reference and has no setter.
 */
using System;
using Xheo.Licensing;

namespace MPMM
{
    public class RegistrationEventArgs : EventArgs
    {
        private ExtendedLicense _license;

        public RegistrationEventArgs(ExtendedLicense license)
        {
            _license = license;
        }

        public ExtendedLicense License
        {
            get { return _license; }
        }

    }
}
