/*
 * Round-trips a set of two characters through XmlSerializer and compares the result. One character
 * has its fields set and two scripts, one with a position and one with a duration; the other is
 * left as constructed. After reading back, the set fields and script actions must match, and the
 * default character's model must read MonsterA.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace PlatformerGSM.Tests
{
    using SharedXML;

    public class SharedXMLTests
    {
        [Fact]
        public void CharacterSetWithScriptsRoundTripsThroughXmlSerializer()
        {
            XMLCharacterSet set = new XMLCharacterSet();
            XMLCharacter guy = new XMLCharacter { model = "MonsterB", level = 3, myJob = Job.TRAIN, onGroundLevel = false };
            guy.setOfActions.Add(new XMLScript { theActionToTake = Motion.CLIMBSTAIRS, whereToDoIt = 640 });
            guy.setOfActions.Add(new XMLScript { theActionToTake = Motion.PLANTBOMB, howLongToDoIt = TimeSpan.FromSeconds(2) });
            set.setOfCharacters.Add(guy);
            set.setOfCharacters.Add(new XMLCharacter());

            XmlSerializer serializer = new XmlSerializer(typeof(XMLCharacterSet));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, set);
            // The XML written to the StringWriter is read back through a new StringReader with the
            // same serializer.
            XMLCharacterSet back = (XMLCharacterSet)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(2, back.setOfCharacters.Count);
            XMLCharacter read = back.setOfCharacters[0];
            Assert.Equal("MonsterB", read.model);
            Assert.Equal(3, read.level);
            Assert.Equal(Job.TRAIN, read.myJob);
            Assert.False(read.onGroundLevel);
            Assert.Equal(2, read.setOfActions.Count);
            Assert.Equal(Motion.CLIMBSTAIRS, read.setOfActions[0].theActionToTake);
            Assert.Equal(640, read.setOfActions[0].whereToDoIt);
            Assert.Equal(Motion.PLANTBOMB, read.setOfActions[1].theActionToTake);
            // A character never given a model reads back as MonsterA.
            Assert.Equal("MonsterA", back.setOfCharacters[1].model);
        }
    }
}
