// Stand-in for the vendor framework's acquisition interfaces (namespace RaltaLia.AcqInterfaces):
// the acquisition service's object factory. Written from its callers in src/; not the vendor's code.

using System;

namespace RaltaLia.AcqInterfaces
{
    /// <summary>
    /// The acquisition service's object factory, reached over remoting. Objects are kept per
    /// module (instance) index.
    /// </summary>
    public interface IFactory
    {
        /// <summary>
        /// Creates a new object of that type for that module index (args may be null).
        /// </summary>
        object CreateMultiInstance(Type type, int instanceIndex, object[] args);

        /// <summary>
        /// Returns the object of that type that serves that module index.
        /// </summary>
        object GetMultiInstanceOf(Type type, int instanceIndex);
    }
}
