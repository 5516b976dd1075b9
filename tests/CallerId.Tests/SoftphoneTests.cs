using System.Collections.Generic;
using System.Reflection;
using Ozeki.VoIP;
using Xunit;
using Zennenex.Voip.Business;

namespace CallerId.Tests
{
    public class SoftphoneTests
    {
        [Fact]
        public void RegisteringALineAgainUnregistersTheLineRegisteredBefore()
        {
            var softphone = new Softphone();
            var account = new SIPAccount(true, "201", "201", "201", "secret", "127.0.0.1", 5060);
            softphone.Register(account);
            // The private _phoneLines map is read by reflection to get hold of the line stored
            // under "201" before the second Register.
            var lines = (Dictionary<string, IPhoneLine>)typeof(Softphone).GetField("_phoneLines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(softphone);
            var first = lines["201"];

            // Registering the same account again must put a new line under the same key and
            // unregister the old one.
            softphone.Register(account);

            Assert.False(first.IsRegistered);
            Assert.True(lines["201"].IsRegistered);
        }
    }
}
