using System;

namespace EasyVCT
{
	public partial class Form1
	{
		// TODO(form1): placeholder signatures, to be implemented.
		private void SetPhrase(int index) { }
		private void drawWavePanel() { }
		private void blankWavePanel() { }
		private void buttonRecord_Click(object sender, System.EventArgs e) { }
		private void buttonPlay_Click(object sender, System.EventArgs e) { }
		private void buttonTrimToMarkers_Click(object sender, System.EventArgs e) { }
	}
}
