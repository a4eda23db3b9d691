using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belvoRix;
using belvoRix.GUI;
using belvoRix.GUI.Base;
using belvoRix.Infrastructure;
using Tests.Support;
using Xunit;

namespace Tests
{
    public class OtherPanelTests
    {
        static T OpenPanel<T>(SimLaser sim, bool loggedIn, out Level0Form form) where T : Control
        {
            Ui.ExcludeConsolePorts();
            string config = Path.Combine(Environment.CurrentDirectory, "selraTo.config.xml");
            string others = string.Concat(Enumerable.Range(90, 10).Select(i => "/dev/ttyUSB" + i)
                .Where(p => p != sim.Port).Select(p => "<port>" + p + "</port>"));
            File.WriteAllText(config, File.ReadAllText(config).Replace("</ports>", others + "</ports>"));
            var session = new Session();
            if (loggedIn)
                typeof(Session).GetField("_isLoggedIn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(session, true);
            form = new Level0Form(session);
            form.Show();
            T panel = null;
            Level0Form main = form;
            Assert.True(Ui.WaitUntil(() => (panel = Ui.All<T>(main).FirstOrDefault()) != null
                && ((Level1BaseInterface)(object)panel).Laser.SerialNumber.Length > 0, 20000));
            return panel;
        }

        static void Shot(string name)
        {
            Ui.Pump(1500);
            Process.Start("import", "-window root /tmp/explore/" + name + ".png").WaitForExit();
        }

        [Theory]
        [InlineData("mld"), InlineData("multiline"), InlineData("torxs"), InlineData("tecplate")]
        public void Explore(string profile)
        {
            using (var sim = SimLaser.Start(profile))
            {
                var panel = OpenPanel<Level1BaseInterface>(sim, true, out Level0Form form);
                Shot(profile + "1");
                var more = Ui.All<Button>(panel).FirstOrDefault(b => b.Name == "btnMore");
                if (more != null) { more.PerformClick(); Shot(profile + "2"); }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) if (f != form) f.Close();
                form.Close();
            }
        }
    }
}
