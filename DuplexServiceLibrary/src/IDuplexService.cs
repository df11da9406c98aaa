/*
 * Declares a session-required duplex contract: clients call the one-way Registration, and the
 * service then pushes one-way NotifyRegistration messages back through the callback contract.
 */
using System.ServiceModel;

namespace DuplexServiceLibrary
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IDuplexServiceCallback))]
    public interface IDuplexService
    {
        [OperationContract(IsOneWay = true)]
        void Registration(string Name);
    }

    [ServiceContract]
    public interface IDuplexServiceCallback
    {
        [OperationContract(IsOneWay = true)]
        void NotifyRegistration(string Name);
    }
}
