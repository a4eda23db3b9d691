/*
 * Turns a laser's firmware version and model number into one or more LaserType values by testing
 * regular-expression rules. The constructor fills supportedLasersMap through Register.
 * ResolveTypes checks unsupportedLasersMap first, but every Register call shown passes true, so
 * that table stays empty. ResolveTypes returns an empty list on an unsupported match, a one-item
 * list for the first supported rule that matches both strings, or else every supported type whose
 * rule matches the firmware alone. When several rules overlap, the dictionary's enumeration order
 * decides which one is reported.
 */
using System;
using System.Collections.Generic;

namespace belvoRix.Logic
{
	public class LaserTypeResolver
	{
		/// <summary>
		/// This table is searched by ResolveTypes. Register throws only when the key equality of
		/// LaserIdentificationRule reports that the rule already exists, so whether two new
		/// instances with the same patterns collide depends on how that type defines equality.
		/// </summary>
		private Dictionary<LaserIdentificationRule, LaserType> supportedLasersMap = new Dictionary<LaserIdentificationRule, LaserType>();
		/// <summary>
		/// Holds rules that mark a laser as unsupported; any match here makes ResolveTypes return
		/// an empty list before the supported rules are tried.
		/// </summary>
		private Dictionary<LaserIdentificationRule, LaserType> unsupportedLasersMap = new Dictionary<LaserIdentificationRule, LaserType>();

		public LaserTypeResolver()
		{
            // Gen4 legacy head lasers

            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^0473-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Blues), true);
            // The firmware pattern accepts exactly three digits except 528, so "312" matches but
            // "528" and "3120" do not. The model pattern anchors only the start, so "0491-04-xx"
            // matches.
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^0491-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Calypso), true);
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^0515-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Fandango), true);
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^0660-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Flamenco), true);
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^0561-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Jive), true);
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^0594-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Mambo), true);
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^1064-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Rumba), true);
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^0532-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Samba), true);
            // The lookahead in every other Gen4 rule excludes firmware "528", so that firmware can
            // resolve only through this rule.
            Register(new LaserIdentificationRule("^528$",             null),           new LaserType(LaserPlatform.Gen4, LaserHead.TecPlate_04), true);
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", "^0457-04"),     new LaserType(LaserPlatform.Gen4, LaserHead.Twist), true);
            // This Gen4 entry has no model pattern. How Matches treats a null model pattern is
            // decided in LaserIdentificationRule.
            Register(new LaserIdentificationRule("^(?!528)[0-9]{3}$", null),           new LaserType(LaserPlatform.Gen4, LaserHead.Unknown), true);

			// Gen5 legacy head lasers

            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0473-04"), new LaserType(LaserPlatform.Gen5, LaserHead.Blues), true);
            // Gen5 firmware has exactly three digits after "5.", as in "5.123"; firmware such as
            // "5.1234" goes to the Gen5b rules instead.
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0640-05-01"), new LaserType(LaserPlatform.Gen5, LaserHead.Bolero), true);
            // The alternation accepts either the 04 or the 05-01 head variant: "0491-04" and
            // "0491-05-01" both match, while "0491-05-41" does not.
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0491-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5, LaserHead.Calypso), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0515-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5, LaserHead.Fandango), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0660-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5, LaserHead.Flamenco), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0561-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5, LaserHead.Jive), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0594-04"), new LaserType(LaserPlatform.Gen5, LaserHead.Mambo), true);
            // The model prefix is a number from 3000 to 4999, or exactly 5000, followed by -05-71.
            // For example, "4200-05-71" matches, while "5001-05-71" and "2999-05-71" do not.
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", @"^(?:(?:(?:3|4)[0-9]{3})|(?:5000))-05-71"), new LaserType(LaserPlatform.Gen5, LaserHead.Odin), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^1064-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5, LaserHead.Rumba), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0532-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5, LaserHead.Samba), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0457-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5, LaserHead.Twist), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", "^0355-05-01"), new LaserType(LaserPlatform.Gen5, LaserHead.ZoukIII), true);

            Register(new LaserIdentificationRule("^5\\.[0-9]{3}$", null), new LaserType(LaserPlatform.Gen5, LaserHead.Unknown), true);


            // Gen5b legacy head lasers

            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0473-04"), new LaserType(LaserPlatform.Gen5b, LaserHead.Blues), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0640-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5b, LaserHead.Bolero), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0491-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5b, LaserHead.Calypso), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0515-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5b, LaserHead.Fandango), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0660-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5b, LaserHead.Flamenco), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0561-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5b, LaserHead.Jive), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0594-04"), new LaserType(LaserPlatform.Gen5b, LaserHead.Mambo), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", @"^(?:(?:(?:3|4)[0-9]{3})|(?:5000))-05-71"), new LaserType(LaserPlatform.Gen5b, LaserHead.Odin), true);
            // Five digits after "5.", as in "5.00012", never match the four-digit Gen5b rules, so
            // such firmware can reach Odin here.
            Register(new LaserIdentificationRule("^5\\.000[0-9]{2}$", null), new LaserType(LaserPlatform.Gen5b, LaserHead.Odin), true);
            // Firmware such as "5.1234" also fits the four-digit firmware pattern of the other
            // Gen5b rules, so enumeration order decides whether one of those entries or this one
            // is returned.
            Register(new LaserIdentificationRule("^5\\.1[0-9]{3}$", null), new LaserType(LaserPlatform.Gen5b, LaserHead.OdinNb), true);

            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0640-05-41"), new LaserType(LaserPlatform.Gen5b, LaserHead.Rogue), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^1064-05-01"), new LaserType(LaserPlatform.Gen5b, LaserHead.Rumba), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0532-05-01"), new LaserType(LaserPlatform.Gen5b, LaserHead.Samba), true);
           
            // Tor is chosen by the -05-71 suffix on three prefixes: "0355-05-71", "0532-05-71" and
            // "1064-05-71".
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^((0355)|(0532)|(1064))-05-71"), new LaserType(LaserPlatform.Gen5b, LaserHead.Tor), true);

            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0457-((04)|(05-01))"), new LaserType(LaserPlatform.Gen5b, LaserHead.Twist), true);
            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", "^0355-05-01"), new LaserType(LaserPlatform.Gen5b, LaserHead.ZoukIII), true);

            Register(new LaserIdentificationRule("^5\\.[0-9]{4}$", null), new LaserType(LaserPlatform.Gen5b, LaserHead.Unknown), true);


            // Compact05 legacy head lasers
            // No LaserHead.OdinNb, LaserHead.Tor

            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0640-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.Bolero), true);
            // The Compact05 rules test only the "1001.1." prefix of the firmware, so both
            // "1001.1.7" and "1001.1.7.3" qualify, and the model pattern picks the head.
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0491-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.Calypso), true);
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0515-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.Fandango), true);
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0660-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.Flamenco), true);
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0561-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.Jive), true);
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0640-05-41"), new LaserType(LaserPlatform.Compact05, LaserHead.Rogue), true);
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^1064-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.Rumba), true);
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0532-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.Samba), true);
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0457-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.Twist), true);
            Register(new LaserIdentificationRule(@"^1001\.1\.", "^0355-05-01"), new LaserType(LaserPlatform.Compact05, LaserHead.ZoukIII), true);

            Register(new LaserIdentificationRule(@"^1001\.1\.", null), new LaserType(LaserPlatform.Compact05, LaserHead.Unknown), true);

			
            // Gen6 new laser families

            Register(new LaserIdentificationRule("^6\\.(?:(?:081)|(?:810))\\.[0-9]{4}$", null), new LaserType(LaserPlatform.Gen6, LaserHead.DPL_06), true);
            // Gen6 firmware has a fixed three-digit family code between dots followed by four
            // digits, as in "8.010.1234" for DPL_08.
            Register(new LaserIdentificationRule("^8\\.010\\.[0-9]{4}$", null), new LaserType(LaserPlatform.Gen6, LaserHead.DPL_08), true);
            Register(new LaserIdentificationRule("^8\\.011\\.[0-9]{4}$", null), new LaserType(LaserPlatform.Gen6, LaserHead.NLD_MM_785), true);
            Register(new LaserIdentificationRule("^8\\.012\\.[0-9]{4}$", null), new LaserType(LaserPlatform.Gen6, LaserHead.NLD_STM), true);
            Register(new LaserIdentificationRule("^6\\.910\\.[0-9]{4}$", null), new LaserType(LaserPlatform.Gen6, LaserHead.MDPL), true);
            // Only the "6.030." prefix is checked, so anything may follow it.
            Register(new LaserIdentificationRule("^6\\.030\\.", null), new LaserType(LaserPlatform.Gen6, LaserHead.MLD_No_PD), true);
            // Any "6.xxx" firmware except 910 and 030 matches here. This includes "6.081.1234",
            // which also matches the DPL_06 rule, so enumeration order decides which head is
            // reported for such firmware.
            Register(new LaserIdentificationRule(@"^6\.(?!910|030)[0-9]{3}", null), new LaserType(LaserPlatform.Gen6, LaserHead.MLD), true);

            // This is a prefix-only test: "9.0" followed by anything, as in "9.01.2".
            Register(new LaserIdentificationRule("^9\\.0", null), new LaserType(LaserPlatform.Multiline, LaserHead.Multiline), true);

			
            // Other new lasers

            Register(new LaserIdentificationRule("^7\\.0", null), new LaserType(LaserPlatform.TrigTor, LaserHead.TrigTor), true);
            // Any firmware beginning with "671.1.2" fits this TorXs rule; the next rule pairs the
            // broader "671.1" prefix with a model pattern.
            Register(new LaserIdentificationRule("^671\\.1\\.2", null), new LaserType(LaserPlatform.TorXs, LaserHead.TorXs), true);
            Register(new LaserIdentificationRule(@"^671\.1", @"^\d(4)-06-71"), new LaserType(LaserPlatform.TorXs, LaserHead.TorXs), true);
            Register(new LaserIdentificationRule("^1003\\.", null), new LaserType(LaserPlatform.TorXe, LaserHead.TorXe), true);

			// Two model patterns under the same "63.0.100." firmware prefix map to one type, so
			// either model yields Gen6 DPL_08.
			Register(new LaserIdentificationRule(@"^63\.0\.100\.", "^0532-08-01"), new LaserType(LaserPlatform.Gen6, LaserHead.DPL_08), true);
            Register(new LaserIdentificationRule(@"^63\.0\.100\.", "^0473-08-01"), new LaserType(LaserPlatform.Gen6, LaserHead.DPL_08), true);		
		}

		/// <summary>
		/// The duplicate check looks only at supportedLasersMap. A repeated unsupported rule
		/// therefore silently replaces the earlier type, and a rule already in the unsupported
		/// table can still be added as supported.
		/// </summary>
		private void Register(LaserIdentificationRule rule, LaserType laserType, bool supported)
		{
			if (supportedLasersMap.ContainsKey(rule))
			{
				throw new Exception("Duplicate entry for rule.");
			}
			else if (supported)
			{
				supportedLasersMap[rule] = laserType;
			}
			else
			{
				unsupportedLasersMap[rule] = laserType;
			}
		}

		/// <summary>
		/// Resolution runs in three passes and stops at the first one that decides. An unsupported
		/// rule matching both strings gives an empty list. Otherwise, the first supported rule
		/// matching both strings gives that single type. Failing both, every supported type whose
		/// rule matches the firmware alone is collected, which may be none or several.
		/// </summary>
		public List<LaserType> ResolveTypes(string firmwareVersion, string modelNumber)
		{
			foreach (KeyValuePair<LaserIdentificationRule, LaserType> unsupportedEntry in this.unsupportedLasersMap)
			{
				if (unsupportedEntry.Key.Matches(firmwareVersion, modelNumber))
				{
                    return new List<LaserType>();
				}
			}
			
			List<LaserType> result = new List<LaserType>();

			foreach (KeyValuePair<LaserIdentificationRule, LaserType> entry in this.supportedLasersMap)
			{
				if (entry.Key.Matches(firmwareVersion, modelNumber))
				{
					result.Add(entry.Value);
					// Returning here means later rules are never consulted, so a narrower rule
					// must come earlier in enumeration order to win over a broader one.
					return result;
				}
			}
			// This pass is reached only when no rule matched both strings; unlike the pass above,
			// it keeps every match instead of stopping at the first.
			foreach (KeyValuePair<LaserIdentificationRule, LaserType> entry in this.supportedLasersMap)
			{
				if (entry.Key.Matches(firmwareVersion))
				{
					result.Add(entry.Value);					
				}
			}
			
			// An empty list here means nothing matched, and callers cannot tell that apart from
			// the unsupported case by the return value alone.
			return result;
		}
	}

}
