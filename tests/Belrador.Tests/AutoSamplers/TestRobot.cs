using System.Reflection;
using Belrador.IMS.Controllers;
using Belrador.IMS.Models;
using Belrador.Instruments.AutoSamplers.E7650.Controllers;
using Belrador.Instruments.AutoSamplers.E7650.Interfaces;
using Prism.Events;

namespace Belrador.Tests.AutoSamplers
{
    // The robot with no motor controller ports; Reply hands an axis the text its controller would send back.
    internal sealed class TestRobot : E7650Controller
    {
        public TestRobot(EventAggregator eventAggregator) : base(eventAggregator, 0, 0) { }

        public void Apply(IConfiguration config)
        {
            SetConfiguration(config);
        }

        public void Reply(string axisField, string message)
        {
            const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var axis = typeof(E7650Controller).GetField(axisField, flags).GetValue(this);
            ((IMSModel_New)typeof(IMSController).GetField("_IMS", flags).GetValue(axis)).Process(message);
        }
    }
}
