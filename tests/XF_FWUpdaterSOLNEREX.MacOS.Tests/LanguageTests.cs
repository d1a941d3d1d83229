/*
 * Puts a language file in the Language folder beside the test binaries and runs the program as a
 * console process to check language choice. In the first test, choosing the language from the File
 * menu writes its ID to settings.xml, and a restart in the same home shows its label and message
 * text without rewriting the file. In the second, with no saved choice, the file with ID 1 is
 * loaded and its ID saved. Each language file is deleted in finally, so later runs see no extra
 * language.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using XF_CoreShared;
using Xunit;

namespace XF_FWUpdaterSOLNEREX.MacOS.Tests
{
	// File > Language with a language file that a user puts in the program's Language folder.
	public class LanguageTests
	{
		[Fact]
		public void ChosenLanguageIsSavedAndLoadedAtTheNextStart ()
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", "Language");
			string file = Path.Combine (folder, "testese.xml");
			Directory.CreateDirectory (folder);
			// The declared utf-16 encoding matches the Encoding.Unicode used to write the file.
			File.WriteAllText (file, "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Language ID=\"7\" Name=\"Testese\" Version=\"1.0.0.66\">"
				+ $"<Labels><Label ID=\"{(int) LabelID.eDiscovery}\" text=\"Find devices\"/></Labels>"
				+ $"<Messages><Message ID=\"{(int) MsgID.MSG_LANG_ACT}\" text=\"Testese is active\"/></Messages></Language>", Encoding.Unicode);
			try {
				// No language is loaded yet, so the restart message has no text.
				var first = MenuTests.Run ("show\nmenu Menu_File Testese\n1\nquit\n");
				Assert.Contains ("[3.0] \"Testese\"\n", first.output);
				Assert.Contains ("-- alert (informational)", first.output);
				string settings = Path.Combine (first.home, "Library", "SOLNEREX", "Updater", "settings.xml");
				var doc = new XmlDocument ();
				doc.Load (settings);
				Assert.Equal ("7", doc.SelectSingleNode ("/renleRelSettings/General/@Lang").Value);
				var saved = File.GetLastWriteTimeUtc (settings);

				var second = MenuTests.Run ("show\nmenu Menu_File Testese\n1\nquit\n", home: first.home);
				Assert.Contains ("BTN_discovery  CustomButton  \"Find devices\"", second.output);
				Assert.Contains ("[3.0] \"Testese\"  checked", second.output);
				Assert.Contains ("Testese is active", second.output);
				// An unchanged write time shows the second run, which picks the same item again,
				// did not rewrite settings.xml.
				Assert.Equal (saved, File.GetLastWriteTimeUtc (settings));
				// The home is deleted only when every assert passed, so a failing run leaves its
				// files.
				Directory.Delete (first.home, true);
			} finally {
				File.Delete (file);
			}
		}

		[Fact]
		public void WithoutASavedChoiceTheLanguageWithID1IsLoadedAndSaved ()
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", "Language");
			string file = Path.Combine (folder, "default.xml");
			Directory.CreateDirectory (folder);
			File.WriteAllText (file, "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Language ID=\"1\" Name=\"Testese\" Version=\"1.0.0.66\">"
				+ $"<Labels><Label ID=\"{(int) LabelID.eDiscovery}\" text=\"Find devices\"/></Labels></Language>", Encoding.Unicode);
			try {
				var run = MenuTests.Run ("show\nquit\n");
				Assert.Contains ("BTN_discovery  CustomButton  \"Find devices\"", run.output);
				var doc = new XmlDocument ();
				doc.Load (Path.Combine (run.home, "Library", "SOLNEREX", "Updater", "settings.xml"));
				Assert.Equal ("1", doc.SelectSingleNode ("/renleRelSettings/General/@Lang").Value);
				Directory.Delete (run.home, true);
			} finally {
				File.Delete (file);
			}
		}
	}
}
