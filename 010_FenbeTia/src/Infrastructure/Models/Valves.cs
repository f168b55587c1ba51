/*
 * Maps eight solenoid valves of the unicard controller to boolean properties. Each get or set
 * looks the solenoid up again by its name. Refresh finds the names to reread through reflection
 * over the interfaces this object implements. TurnOffAllValves closes every solenoid the
 * controller lists.
 */
using FenbeTia.Infrastructure.Interfaces;
using System.Reflection;

namespace FenbeTia.Infrastructure.Models
{
	// Implementation
	internal class Valves : 
		IValves, 
		IValves16,
		IValves17
	{
		// Variables
		private Belrador.SL2.Interfaces.IUnicardController _UnicardController;

		// Constructors
		internal Valves(Belrador.SL2.Interfaces.IUnicardController controller)
		{
			this._UnicardController = controller;
		}

		// Valve Properties
		public bool BV3
		{
			get => this._UnicardController.GetSolenoid("BV3").Value;
			set => this._UnicardController.GetSolenoid("BV3").SetValue(value);
		}

		public bool BV4
		{
			get => this._UnicardController.GetSolenoid("BV4").Value;
			set => this._UnicardController.GetSolenoid("BV4").SetValue(value);
		}

		public bool BV2
		{
			get => this._UnicardController.GetSolenoid("BV2").Value;
			set => this._UnicardController.GetSolenoid("BV2").SetValue(value);
		}

		public bool BV1
		{
			get => this._UnicardController.GetSolenoid("BV1").Value;
			set => this._UnicardController.GetSolenoid("BV1").SetValue(value);
		}

		public bool Pressurize
		{
			get => this._UnicardController.GetSolenoid("Pressurize").Value;
			set => this._UnicardController.GetSolenoid("Pressurize").SetValue(value);
		}

		public bool Sample
		{
			get => this._UnicardController.GetSolenoid("Sample").Value;
			set => this._UnicardController.GetSolenoid("Sample").SetValue(value);
		}

		public bool LoopValve
		{
			get => this._UnicardController.GetSolenoid("LoopValve").Value;
			set => this._UnicardController.GetSolenoid("LoopValve").SetValue(value);
		}

		public bool IntStd
		{
			get => this._UnicardController.GetSolenoid("IntStd").Value;
			set => this._UnicardController.GetSolenoid("IntStd").SetValue(value);
		}
		 
		// Methods
		public void Refresh()
		{
			// Uses every interface the runtime type implements, including inherited ones. Each
			// property name declared on them is sent to RefreshComponent, so a name must match a
			// controller component. A name declared on two interfaces is refreshed twice.
			foreach (var theInterface in GetType().GetInterfaces())
			{
				foreach (PropertyInfo property in theInterface.GetProperties())
				{
					// A new interface property is refreshed by this loop without any change to
					// Refresh.
					this._UnicardController.RefreshComponent(property.Name);
				}
			}
		}

		// Methods
		internal void TurnOffAllValves()
		{
			// Covers every solenoid the controller holds, not only the eight named above;
			// CoreBase.Dispose relies on this at shutdown.
			foreach (var solenoid in this._UnicardController.GetSolenoids())
			{
				solenoid.SetValue(false);
			}
		}
	}
}
