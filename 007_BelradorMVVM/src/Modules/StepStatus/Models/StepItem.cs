/*
 * A bindable step record holding an identifier, a description, a foreground brush and a status,
 * where only the brush and the status raise change notifications and both change solely through
 * SetForeGround and SetStatus. Clone copies all four values into a new instance, so another list
 * can hold its own item whose later colour and status changes leave the source object as it was.
 */
using Belrador.MVVM.Modules.StepStatus.Enums;
using Prism.Mvvm;
using System.Windows.Media;

namespace Belrador.MVVM.Modules.StepStatus.Models
{

	public class StepItem : BindableBase, IStepItem
	{
		#region Fields

		private Brush _Foreground;
		private StepStatusTypes _Status;

		#endregion Fields

		#region Constructors

		public StepItem(int id, string description)
		{
			Description = description;
			Foreground = new SolidColorBrush(Colors.Black);
			// The number is stored in its string form, so new StepItem(3, "Load") gets the same Id
			// "3" as new StepItem("3", "Load").
			Id = id.ToString();
		}

		public StepItem(string id, string description)
		{
			Description = description;
			Foreground = new SolidColorBrush(Colors.Black);
			Id = id;
		}

		internal StepItem(StepItem item)
		{
			Description = item.Description;
			Foreground = item.Foreground;
			Id = item.Id;
			Status = item.Status;
		}

		#endregion Constructors

		#region Properties

		public string Description
		{
			get;
			private set;
		}

		public Brush Foreground
		{
			get { return _Foreground; }
			private set { SetProperty(ref _Foreground, value); }
		}

		public string Id
		{
			get;
			private set;
		}

		public StepStatusTypes Status
		{
			get { return _Status; }
			private set { SetProperty(ref _Status, value); }
		}

		#endregion Properties

		#region Methods

		public StepItem Clone()
		{
			return new StepItem(this);
		}

		public void SetForeGround(Color color)
		{
			Foreground = new SolidColorBrush(color);
		}

		public void SetStatus(StepStatusTypes status)
		{
			Status = status;
		}

		public override string ToString()
		{
			return string.Format("{0}. {1}", Id, Description);
		}

		#endregion Methods
	}
}
