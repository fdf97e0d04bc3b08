/*
 * Helpers that let the tests reach non-public members by reflection, build a main form that
 * already holds roster data read from local copies of team pages, and answer modal dialogs without
 * a person. Get, Set and Call look members up by name with public and non-public instance binding;
 * Set and Call turn a string into an enum value when the target is enum-typed, so tests can pass
 * names such as "Mode_View". NewMainFormWithPlayers builds on LoadNpbTeams and Set, and PlayerId
 * reads back the first team that form holds. Test parallelization is switched off for the whole
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using draftmng;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace draftmng.Tests
{
    /// <summary>
    /// テスト用の補助（非公開メンバーの呼び出し、選手データの用意、ダイアログの自動応答）
    /// </summary>
    static class TestUtil
    {
        /// <summary>
        /// Instance members only, public or not; static members are never found through these
        /// lookups.
        /// </summary>
        const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static string RosterSite
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "roster-site"); }
        }

        public static T Get<T>(object obj, string name)
        {
            // A field is tried first and the property only when no field has that name; a name
            // matching neither leaves GetProperty returning null, so the call throws.
            FieldInfo fi = obj.GetType().GetField(name, ALL);
            if (fi != null)
            {
                return (T)fi.GetValue(obj);
            }
            return (T)obj.GetType().GetProperty(name, ALL).GetValue(obj);
        }

        public static void Set(object obj, string name, object value)
        {
            FieldInfo fi = obj.GetType().GetField(name, ALL);
            if (fi != null)
            {
                fi.SetValue(obj, value);
                return;
            }
            PropertyInfo pi = obj.GetType().GetProperty(name, ALL);
            // Only properties get the string-to-enum step, e.g. "Mode_View" is parsed into the
            // property's enum type before assignment; fields take the value as given.
            if (pi.PropertyType.IsEnum && value is string)
            {
                value = Enum.Parse(pi.PropertyType, (string)value);
            }
            pi.SetValue(obj, value);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            // The first method with a matching name and parameter count wins, so overloads with
            // the same count are not told apart by their types.
            MethodInfo mi = obj.GetType().GetMethods(ALL).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            ParameterInfo[] ps = mi.GetParameters();
            for (int i = 0; i < args.Length; i++)
            {
                if (ps[i].ParameterType.IsEnum && args[i] is string)
                {
                    args[i] = Enum.Parse(ps[i].ParameterType, (string)args[i]);
                }
            }
            return mi.Invoke(obj, args);
        }

        public static void Click(object form, string handler)
        {
            // The handler is called directly by name with the form as sender and EventArgs.Empty.
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>
        /// 代替サイトのNPB形式のページ（読売・阪神）を「全チーム」にまとめる（ReadTeamDataと同じ手順）
        /// </summary>
        public static Team LoadNpbTeams()
        {
            // ReadTeamDataと同じく選手のidを1から振り直す
            object identify = typeof(Team).Assembly.GetType("draftmng.AutoincrementIdentify").GetProperty("Instance").GetValue(null);
            Call(identify, "Clear");
            Team teamAll = new Team(Team.WebPageType.NPB) { NAME = "全チーム" };
            // Each pair is a team name and the file name of its page under roster-site/bis/teams.
            foreach (string[] page in new[] { new[] { "読売ジャイアンツ", "rst_g.html" }, new[] { "阪神タイガース", "rst_t.html" } })
            {
                // HOSTなし: LoadWebはPAGEをローカルのファイルとして読む
                Team team = new Team(Team.WebPageType.NPB) { NAME = page[0], PAGE = Path.Combine(RosterSite, "bis", "teams", page[1]) };
                // A page that fails to load fails the test here instead of yielding a team with no
                // players.
                Assert.True(team.LoadWeb());
                // Every team's rows go into the one combined player table.
                teamAll.PLAYERS.Merge(team.PLAYERS);
            }
            return teamAll;
        }

        /// <summary>
        /// 選手データを読み込んだ状態のメインフォーム（ReadTeamDataの後と同じ状態）
        /// </summary>
        public static MainForm NewMainFormWithPlayers()
        {
            MainForm form = new MainForm();
            form.Show();
            // The list holds only the combined team, which PlayerId reads back as index 0.
            Set(form, "_listTeam", new List<Team> { LoadNpbTeams() });
            form.InitializeDataGridViewFromDataSet();
            Set(form, "Mode", "Mode_View");
            return form;
        }

        /// <summary>
        /// オーナーを追加する（OwnerSettingFormの追加と同じ列）
        /// </summary>
        public static void AddOwner(DraftOwner owners, string name, string color)
        {
            // Columns in order: id from GetNewId, name, colour.
            owners.Rows.Add(owners.GetNewId(), name, color);
        }

        public static long PlayerId(MainForm form, string pname)
        {
            Team team = Get<List<Team>>(form, "_listTeam")[0];
            // The first row whose pname equals the given name is used; with no match the empty
            // result makes the indexer throw.
            return Convert.ToInt64(team.PLAYERS.Select(string.Format("pname = '{0}'", pname))[0]["id"]);
        }

        /// <summary>
        /// 次に開くモーダルダイアログに応答する（テストが人の操作を待たないように）
        /// </summary>
        public static void OnDialog(Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread through the message loop, so it keeps
            // firing while a modal dialog runs its own loop, checking every 50 ms.
            Timer timer = new Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The last open form that is both modal and visible is taken as the dialog to
                // answer.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog != null)
                {
                    // Stopping before answering means one OnDialog call answers only one dialog.
                    timer.Stop();
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        public static string TempDir()
        {
            // A GUID in N format, 32 hex digits, gives each call its own directory.
            string dir = Path.Combine(Path.GetTempPath(), "draftmng-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
