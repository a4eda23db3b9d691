/*
 * Checks LaserTypeResolver.ResolveTypes, which turns a firmware string and a model string into a
 * list of matching laser types, each made of a platform and a head. A single resolver is shared by
 * every case. The theory rows give one pair per family and demand exactly one match, and the two
 * facts cover a pair with two matches and a firmware with none.
 */
using System.Linq;
using belvoRix.Logic;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The identification rules the port scan rests on: firmware (gfv?) and model (glm?) replies
    /// resolve to one laser type per family; several types make an unknown, none an unsupported laser.
    /// </summary>
    public class LaserTypeResolverTests
    {
        static readonly LaserTypeResolver Resolver = new LaserTypeResolver();

        /// <summary>
        /// Where the model is "YY", the firmware alone picks the type. Elsewhere one firmware goes
        /// with different heads: "5.123" gives Samba, ZoukIII, Odin or Unknown depending on the
        /// model.
        /// </summary>
        [Theory]
        [InlineData("473", "0532-04", LaserPlatform.Gen4, LaserHead.Samba)]
        [InlineData("528", "0532-04", LaserPlatform.Gen4, LaserHead.TecPlate_04)]
        [InlineData("5.123", "0532-05-01", LaserPlatform.Gen5, LaserHead.Samba)]
        [InlineData("5.123", "0355-05-01", LaserPlatform.Gen5, LaserHead.ZoukIII)]
        [InlineData("5.123", "4000-05-71", LaserPlatform.Gen5, LaserHead.Odin)]
        [InlineData("5.123", "YY", LaserPlatform.Gen5, LaserHead.Unknown)]
        [InlineData("5.0123", "1064-05-01", LaserPlatform.Gen5b, LaserHead.Rumba)]
        [InlineData("5.0123", "0532-05-71", LaserPlatform.Gen5b, LaserHead.Tor)]
        [InlineData("1001.1.4", "0532-05-01", LaserPlatform.Compact05, LaserHead.Samba)]
        [InlineData("6.123.1", "YY", LaserPlatform.Gen6, LaserHead.MLD)]
        [InlineData("6.081.1234", "YY", LaserPlatform.Gen6, LaserHead.DPL_06)]
        [InlineData("6.910.1234", "YY", LaserPlatform.Gen6, LaserHead.MDPL)]
        [InlineData("7.0.3", "YY", LaserPlatform.TrigTor, LaserHead.TrigTor)]
        [InlineData("671.1.21", "YY", LaserPlatform.TorXs, LaserHead.TorXs)]
        [InlineData("9.0.2", "YY", LaserPlatform.Multiline, LaserHead.Multiline)]
        [InlineData("1003.5.1234", "YY", LaserPlatform.TorXe, LaserHead.TorXe)]
        public void EachFamilyResolvesToItsType(string firmware, string model, LaserPlatform platform, LaserHead head)
        {
            var types = Resolver.ResolveTypes(firmware, model);

            Assert.Single(types);
            Assert.Equal(platform, types[0].Platform);
            Assert.Equal(head, types[0].Head);
        }

        [Fact]
        public void FirmwareWithoutMatchingModelRuleGivesSeveralCandidates()
        {
            // Two candidates come back, and both have the DPL_08 head.
            var types = Resolver.ResolveTypes("63.0.100.7", "0640-08-01");

            Assert.Equal(2, types.Count);
            Assert.All(types, t => Assert.Equal(LaserHead.DPL_08, t.Head));
        }

        [Fact]
        public void UnknownFirmwareGivesNoType()
        {
            // A firmware that no family accepts gives an empty list, even with a model that
            // resolves under Gen5 ("0532-05-01" gives Samba there).
            Assert.Empty(Resolver.ResolveTypes("2.3", "0532-05-01"));
        }
    }
}
