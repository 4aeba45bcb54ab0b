/*
 * Fills in the setup dialog and accepts it, then checks that the chosen seats and the MegaTrilma
 * flag land in the board it was given.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NTRILMA
{
	public class SetupTests
	{
		[Fact]
		public void OkTakesSeatsAndMegaTrilmaIntoBoard()
		{
			TrilmaBoard b = new TrilmaBoard();
			using(f_TrilmaSetup dlg = new f_TrilmaSetup(b))
			{
				dlg.Show();
				// Each of the six seat boxes has its own colour.
				Assert.Equal(6 , dlg.Controls.OfType<GroupBox>().Select(g => g.ForeColor).Distinct().Count());
				((RadioButton)dlg.Controls["gBox2"].Controls["chbNone2"]).Checked = true;
				((RadioButton)dlg.Controls["gBox4"].Controls["chbHuman4"]).Checked = true;
				((CheckBox)dlg.Controls["cbMegaTrilma"]).Checked = true;
				((Button)dlg.AcceptButton).PerformClick();
				Assert.Equal(DialogResult.OK , dlg.DialogResult);
			}
			Assert.True(b.trilmaMega);
			Assert.Equal(TrilmaPlayerStatus.Human , b.trilmaPlayers[0].plStatus);
			// Box numbers count from 1, so gBox2 and gBox4 set seats 1 and 3.
			Assert.Equal(TrilmaPlayerStatus.None , b.trilmaPlayers[1].plStatus);
			Assert.Equal(TrilmaPlayerStatus.Computer , b.trilmaPlayers[2].plStatus);
			Assert.Equal(TrilmaPlayerStatus.Human , b.trilmaPlayers[3].plStatus);
		}
	}
}
