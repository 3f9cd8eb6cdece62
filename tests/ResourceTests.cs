using RALSATOR.RemoteStack.PET;
using RALSATOR.UI;
using Xunit;

namespace RALSATOR.Tests
{
    /// <summary>
    /// The rules of the PET tables: listed, match-all, unknown and unlisted indexes, generated
    /// tables and the offsets of an event type.
    /// </summary>
    public class ResourceTests
    {
        public ResourceTests()
        {
            new ResourceInitializer();
        }

        [Fact]
        public void PetTablesAnswerListedMatchAllUnknownAndUnlistedIndexes()
        {
            AmtResourceProxy proxy = AmtResourceProxy.Instance;
            AmtEventSensorTypesResource sensorTypes = proxy.EventSensorTypesResource;
            Assert.Equal("OEM (C0h)", sensorTypes[192]);
            Assert.Equal(sensorTypes.Any, sensorTypes[255]);
            Assert.Equal((byte)255, sensorTypes.BindableItems[0].Key);
            Assert.Equal("Unknown sensor type", sensorTypes[100]);

            // Without Unknown an unlisted value shows the unspecified value's text.
            Assert.Equal(proxy.PowerStatesResource[16], proxy.PowerStatesResource[40]);

            // Entity instances are generated.
            Assert.Equal("Instance 7", proxy.EntityInstanceResource[7]);

            // The offsets of one event type; a type without offsets gives null.
            Assert.Equal("Upper critical - going high", proxy.EventTypesResource[(byte)1][9].Value);
            Assert.Null(proxy.EventTypesResource[(byte)0]);
        }
    }
}
