using System;
using System.ServiceModel;
using System.Timers;

namespace DuplexServiceLibrary
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class DuplexService : IDuplexService, IDisposable
    {
        public Timer Timer;
        public IDuplexServiceCallback Callback;
        private string result = "Your request has been regitered by Application ";

        public DuplexService()
        {
        }

        public void Registration(string Name)
        {
            Callback = OperationContext.Current.GetCallbackChannel<IDuplexServiceCallback>();
            // Each call prepends the name again, so two calls with "A" give "A :: A :: Your
            // request...".
            result = Name + " :: " + result;
            // The interval is in milliseconds, and Timer repeats by default, so this fires every
            // second until stopped; an earlier registration's timer is stopped first.
            Timer?.Dispose();
            Timer = new Timer(1000);
            Timer.Elapsed += OnTimerElapsed;
            Timer.Enabled = true;
        }

        private void OnTimerElapsed(Object sender, ElapsedEventArgs e)
        {
            // This runs on a thread-pool thread, outside any operation context.
            Callback.NotifyRegistration(result + " @ " + DateTime.Now.ToString());
        }

        // WCF disposes the PerSession instance when its session ends, which stops the timer.
        public void Dispose()
        {
            Timer?.Dispose();
        }
    }
}
