// Stand-in for the third-party MaskEdit.NumberValidator component, which cannot be had here:
// only the members Admin.Forma uses. It keeps its text box to whole numbers.
namespace MaskEdit
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	/// <summary>
	/// Pilnuje, by pole tekstowe zawierało liczbę całkowitą
	/// </summary>
	public class NumberValidator : Component	{
		private TextBox box;
		private int wartosc;

		/// <summary>
		/// Tworzy walidator i dodaje go do kontenera formy
		/// </summary>
		public NumberValidator(IContainer container) {
			container.Add(this);
		}

		/// <summary>
		/// Format liczby wpisywanej do pola
		/// </summary>
		public string DisplayFormat { get; set; }

		/// <summary>
		/// Pilnowane pole tekstowe
		/// </summary>
		public TextBox TextBox {
			get { return box; }
			set {
				if (box != null) {
					box.KeyPress -= new KeyPressEventHandler(OnKeyPress);
					box.Leave -= new EventHandler(OnLeave);
				}
				box=value;
				box.KeyPress += new KeyPressEventHandler(OnKeyPress);
				box.Leave += new EventHandler(OnLeave);
			}
		}

		/// <summary>
		/// Liczba w polu; ustawienie wpisuje ją do pola
		/// </summary>
		public int Value {
			get {
				int k;
				return (box != null && int.TryParse(box.Text, out k)) ? k : wartosc;
			}
			set {
				wartosc=value;
				if (box != null) box.Text=value.ToString(DisplayFormat);
			}
		}

		private void OnKeyPress(object sender, KeyPressEventArgs e) {
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)) e.Handled=true;
		}

		private void OnLeave(object sender, EventArgs e) {
			int k;
			if (!int.TryParse(box.Text, out k)) box.Text=wartosc.ToString(DisplayFormat);
		}
	}
}
