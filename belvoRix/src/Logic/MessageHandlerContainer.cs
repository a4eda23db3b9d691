/*
 * Holds condition and message definitions read from XML by XmlSerializer and selects the messages
 * to show for a GUI level. GetMessagesSortedLevelAndPrio picks a level's messages by ascending
 * priority, and GetNeededPropsForLevel names the properties their conditions read.
 * GetValidMessages takes property names and values as parallel lists and keeps only messages whose
 * every condition passes checkCondition.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace belvoRix.Logic
{
    /// <summary>
    /// The container for Messages and Conditions is a configuration XML file that looks something like:
    ///
    /// <Messages>
    ///   <Conditions>
    ///     <Condition ID="0" Parameter="KEY_VALUE_NOT_OK" Type="int">
    ///       <EQ>2</EQ>
    ///     </Condition>
    ///     <Condition ID="1" Parameter="PURGE_PRESENT" Type="int">
    ///       <EQ>1</EQ>
    ///     </Condition>
    ///     <Condition ID="50" Parameter="PURGE_PRESENT" Type="int">
    ///       <GE>1</GE>
    ///     </Condition>
    ///     <Condition ID="51" Parameter="VALID_PURGE_PRESSURE" Type="int">
    ///       <GE>1</GE>
    ///     </Condition>
    ///     <Condition ID="52" Parameter="PCU_PRESENT" Type="bool">
    ///       <EQ>1</EQ>
    ///     </Condition>
    ///   </Conditions>
    ///   <Messages>
    ///     <Message>
    ///       <Header>Laser Off</Header>
    ///       <MessageText>Laser is off because the key is off!</MessageText>
    ///       <ImagePath />
    ///       <GUILevelList>3,2,1</GUILevelList>
    ///       <Priority>4</Priority>
    ///       <Title>Laser off</Title>
    ///       <RequirementList>0</RequirementList>
    ///     </Message>
    ///     <Message>
    ///       <Header>Laser Remote Kill</Header>
    ///       <MessageText>Laser is killed remotely</MessageText>
    ///       <ImagePath />
    ///       <GUILevelList>3,2,1</GUILevelList>
    ///       <Priority>5</Priority>
    ///       <Title>Laser Remote Kill</Title>
    ///       <RequirementList>1</RequirementList>
    ///     </Message>
    ///     <Message>
    ///       <Header>Laser Purged</Header>
    ///       <MessageText>Laser is purged with nitrogen</MessageText>
    ///       <ImagePath />
    ///       <GUILevelList>3,2,1</GUILevelList>
    ///       <Priority>5</Priority>
    ///       <Title>Laser Purged</Title>
    ///       <RequirementList>50,51,52</RequirementList>
    ///     </Message>
    ///   </Messages>
    /// </Messages>
    /// </summary>
    public class MessageHandlerContainer
    {
        /// <summary>
        /// Conditions are looked up by ID with a linear Find, so when IDs are duplicated the first
        /// one wins.
        /// </summary>
        [XmlArray("Conditions")]
        [XmlArrayItem(typeof(Condition), ElementName = "Condition")]
        public List<Condition> Conditions = new List<Condition>();
        [XmlArray("Messages")]
        [XmlArrayItem(typeof(Messages), ElementName = "Message")]
        public List<Messages> Messages = new List<Messages>();

        /// <summary>
        /// Keeps the messages whose GUILevels contain the level and sorts them by ascending
        /// Priority, so a lower number comes first. List.Sort is not stable, so messages with equal
        /// priority may come in any order. If GUILevels holds the listed levels, level 2 in the
        /// sample gives Laser Off (priority 4) before the two priority-5 messages.
        /// </summary>
        public List<Messages> GetMessagesSortedLevelAndPrio(int level)
        {
            List<Messages> msgs = new List<Messages>();

            foreach (Messages msg in Messages)
            {
                if (msg.GUILevels.Contains(level))
                {
                    msgs.Add(msg);
                }
            }

            msgs.Sort(delegate(Messages m1, Messages m2)
            {
                return m1.Priority.CompareTo(m2.Priority);
            });

            return msgs;
        }

        /// <summary>
        /// Collects the distinct parameter names of every condition the level's messages reference,
        /// in first-seen order; IDs with no condition are skipped. With the sample, level 2 gives
        /// KEY_VALUE_NOT_OK, PURGE_PRESENT, VALID_PURGE_PRESSURE, PCU_PRESENT whichever priority-5
        /// message sorts first. PURGE_PRESENT appears once, although IDs 1 and 50 both read it.
        /// </summary>
        public List<string> GetNeededPropsForLevel(int level)
        {
            List<string> props = new List<string>();

            foreach (var msgInfo in GetMessagesSortedLevelAndPrio(level))
            {
                foreach (int condID in msgInfo.PreRequirements)
                {
                    Condition c = Conditions.Find(tmp => tmp.ID == condID);
                    if (c != null && !props.Contains(c.Parameter))
                        props.Add(c.Parameter);
                }
            }

            return props;
        }

        /// <summary>
        /// Returns the messages of ml, in ml's order, whose every referenced condition exists and
        /// passes. A missing condition ID fails the message, and a message with no requirements
        /// always passes. The value for propNames[i] is propValues[i].
        /// </summary>
        public List<Messages> GetValidMessages(List<Messages> ml, List<string> propNames,
            List<object> propValues)
        {
            List<Messages> msgs = new List<Messages>();

            foreach (var m in ml)
            {
                bool failed = false;

                foreach (int condID in m.PreRequirements)
                {
                    Condition c = Conditions.Find(tmp => tmp.ID == condID);
                    if (c == null || checkCondition(c, propNames, propValues) == false)
                    {
                        failed = true;
                    }
                }

                if (!failed)
                    msgs.Add(m);
            }

            return msgs;
        }

        /// <summary>
        /// Combines with AND every bound the condition sets, with the comparison chosen by the
        /// runtime type of the property's value. A bound that is empty or does not parse is
        /// ignored, so a condition with no usable bound passes. The parameter must be in propNames,
        /// because IndexOf gives -1 and propValues[-1] throws ArgumentOutOfRangeException.
        /// </summary>
        private bool checkCondition(Condition c, List<string> propNames,
            List<object> propValues)
        {
            bool pass = true;

            int index = propNames.IndexOf(c.Parameter);
            object propVal = propValues[index];

            // Example: condition 50 (GE 1) with PURGE_PRESENT = 0 fails; with 2 it passes.
            if (propVal is int)
            {
                int iVal = (int)propVal;

                int cond = 0;
                if ((c.EQ != null && c.EQ != "") && int.TryParse(c.EQ, out cond))
                    pass &= (iVal == cond);
                if ((c.GE != null && c.GE != "") && int.TryParse(c.GE, out cond))
                    pass &= (iVal >= cond);
                if ((c.GT != null && c.GT != "") && int.TryParse(c.GT, out cond))
                    pass &= (iVal > cond);
                if ((c.LE != null && c.LE != "") && int.TryParse(c.LE, out cond))
                    pass &= (iVal <= cond);
                if ((c.LT != null && c.LT != "") && int.TryParse(c.LT, out cond))
                    pass &= (iVal < cond);
                if ((c.NE != null && c.NE != "") && int.TryParse(c.NE, out cond))
                    pass &= (iVal != cond);
            }
            else if (propVal is float)
            {
                float iVal = (float)propVal;

                float cond = 0;
                // Bounds are parsed with the invariant culture, so '0.5' reads the same on any
                // locale, and equality compares the floats exactly.
                if ((c.EQ != null && c.EQ != "") && float.TryParse(c.EQ, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out cond)) pass &= (iVal == cond);
                if ((c.GE != null && c.GE != "") && float.TryParse(c.GE, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out cond)) pass &= (iVal >= cond);
                if ((c.GT != null && c.GT != "") && float.TryParse(c.GT, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out cond)) pass &= (iVal > cond);
                if ((c.LE != null && c.LE != "") && float.TryParse(c.LE, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out cond)) pass &= (iVal <= cond);
                if ((c.LT != null && c.LT != "") && float.TryParse(c.LT, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out cond)) pass &= (iVal < cond);
                if ((c.NE != null && c.NE != "") && float.TryParse(c.NE, System.Globalization.NumberStyles.Any,
                    System.Globalization.CultureInfo.InvariantCulture, out cond)) pass &= (iVal != cond);
            }
            else if (propVal is string)
            {
                string sVal = (string)propVal;

                // 'MISSING' stands for an empty value. EQ MISSING passes only for an empty string,
                // and NE MISSING passes only for a non-empty one.
                if (c.EQ != null && c.EQ != "")
                    pass &= (c.EQ.Equals("MISSING") ? "".Equals(sVal) : c.EQ.Equals(sVal));
                if (c.NE != null && c.NE != "")
                    pass &= (c.NE.Equals("MISSING") ? !"".Equals(sVal) : !c.NE.Equals(sVal));
            }
            else if (propVal is bool)
            {
                bool bVal = (bool)propVal;
                // Booleans compare as '1' or '0' against EQ only. Condition 52 (EQ 1) therefore
                // passes when PCU_PRESENT is true, and other bounds on a bool are ignored.
                string sVal = bVal == true ? "1" : "0";

                if (c.EQ != null && c.EQ != "")
                    pass &= (c.EQ.Equals(sVal));
            }
            else
            {
                // Any other type, including a null value or a double, fails the condition.
                pass = false;
            }

            return pass;
        }
    }
}
