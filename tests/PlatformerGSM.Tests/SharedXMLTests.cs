using System.IO;
using System.Xml.Serialization;
using SharedXML;
using Xunit;

namespace PlatformerGSM.Tests
{
    public class SharedXMLTests
    {
        [Fact]
        public void TestXMLRoundTripsThroughXmlSerializer()
        {
            TestXML data = new TestXML();
            data.newGuy.model = "MonsterB";
            data.newGuy.myJob = Job.TRAIN;
            data.newScript.theActionToTake = Motion.CLIMBSTAIRS;
            data.newScript.whereToDoIt = 640;

            XmlSerializer serializer = new XmlSerializer(typeof(TestXML));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, data);
            TestXML back = (TestXML)serializer.Deserialize(new StringReader(writer.ToString()));

            // The shared references are written out as separate elements: two characters with
            // three actions each, read back as distinct objects.
            Assert.Equal(2, back.setOfCharacters.Count);
            Assert.NotSame(back.setOfCharacters[0], back.setOfCharacters[1]);
            Assert.Equal(3, back.setOfCharacters[1].setOfActions.Count);
            Assert.Equal("MonsterB", back.setOfCharacters[1].model);
            Assert.Equal(Job.TRAIN, back.newGuy.myJob);
            Assert.Equal(Motion.CLIMBSTAIRS, back.setOfCharacters[0].setOfActions[2].theActionToTake);
            Assert.Equal(640, back.newScript.whereToDoIt);
        }
    }
}
