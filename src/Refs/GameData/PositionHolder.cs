/*
 * A static, scene-independent store of positions looked up by GameObject name. At runtime the
 * tools record their start points through the setters. GetPositionByName reads those points back,
 * and GetGameObjectPositions returns fixed start and in-game points for tables, the bin, the
 * water-and-air tool and the X-ray parts. Static fields live for the whole app domain, so stored
 * points carry over from one scene to the next until they are overwritten.
 */
using UnityEngine;

namespace GameData
{
	public static class PositionHolder
	{
		// fields
		private static Vector3 _toothbrushStartPosition;
		private static Vector3 _zondStartPosition;
		private static Vector3 _pincetStartPosition;
		private static Vector3 _bormachineStartPosition;
		private static Vector3 _laserStartPosition;
		private static Vector3 _plombaToolStartPosition;
		private static Vector3 _waterPointStartPosition;
		private static Vector3 _airPointStartPosition;
		private static Vector3 _knifeStartPosition;
		private static Vector3 _sprayStartPosition;
		private static Vector3 _syringeStartPosition;
		private static Vector3 _tamponStartPosition;
		/// <summary>
		/// The only tool slot with a preset value, (1, 9, 0). The other tool slots stay (0, 0, 0)
		/// until their setter runs.
		/// </summary>
		private static Vector3 _xRayScreenStartPosition = new Vector3(1f, 9f, 0f);
		private static Vector3 _dentClipStartPosition;
		private static Vector3 _creamTubeStartPosition;
		private static Vector3 _polishingMachineStartPosition;
		private static Vector3 _stoneToolStartPosition;
		private static Vector3 _ultravioletStatrtPosition;

		// methods start positions
		private static Vector3 _rightStartPosition = new Vector3(1, 0, 0);
		private static Vector3 _bottomStartPosition = new Vector3(0, -12, 0);
		private static Vector3 _topStartPosition = new Vector3(0, 6, -0.2f);
		private static Vector3 _leftStartPosition = new Vector3(-9f, -1.5f, 0);

		// methods definitions
		private static Vector3 _binGamePosition = new Vector3(-3, -1.5f, 0);
		private static Vector3 _rightGamePosition = new Vector3(-2.15f, 1.5f, 0);
		private static Vector3 _bottonGamePosition = new Vector3(-0.1f, -3.8f, 0);
		private static Vector3 _topGamePosition = new Vector3(0, 3.5f, 0);
		private static Vector3 _xRayGamePosition = new Vector3(1f, 2f, 0);
		private static Vector3 _xRayScreenGamePosition = new Vector3(-0.15f, 2.6f, -0.2f);
		private static Vector3 _xRayWaitPosition = new Vector3(4f, 5.5f, -0.6f);

		/// <summary>
		/// Matches names exactly and is case-sensitive. All four toothbrush variants share one
		/// slot, so setting the brush position affects every animal's brush. An unknown name and a
		/// known tool whose setter has not run both return (0, 0, 0), so a caller cannot tell them
		/// apart.
		/// </summary>
		public static Vector3 GetPositionByName(string name)
		{
			switch (name)
			{
				case "Pincet":
					return _pincetStartPosition;
				case "Toothbrush":
				case "Toothbrush_Lion":
				case "Toothbrush_Gippo":
				case "Toothbrush_Gorilla":
					return _toothbrushStartPosition;
				case "Zond":
					return _zondStartPosition;
				case "Bormachine":
					return _bormachineStartPosition;
				case "LaserTool":
					return _laserStartPosition;
				case "PlombaTool":
					return _plombaToolStartPosition;
				case "WaterToolDragger":
					return _waterPointStartPosition;
				case "AirToolDragger":
					return _airPointStartPosition;
				case "Knife":
					return _knifeStartPosition;
				case "Spray":
					return _sprayStartPosition;
				case "Syringe":
					return _syringeStartPosition;
				case "TamponBasket":
					return _tamponStartPosition;
				// This field is also what GetGameObjectPositions returns for "Xray" as a start
				// point, so SetXRayScreenToolStartPosition changes both results.
				case "XrayScreen":
					return _xRayScreenStartPosition;
				case "DentClip":
					return _dentClipStartPosition;
				case "GelBottle":
					return _creamTubeStartPosition;
				case "PolishingMachine":
					return _polishingMachineStartPosition;
				case "StoneTool":
					return _stoneToolStartPosition;
				case "Ultraviolettool":
					return _ultravioletStatrtPosition;
				default:
					return new Vector3(0, 0, 0);
			}		
		}

		/// <summary>
		/// Returns the start point when isStartPosition is true and the in-game point otherwise.
		/// For example, "Bin" gives (-9, -1.5, 0) as its start and (-3, -1.5, 0) in game. Unknown
		/// names give (0, 0, 0) in both branches.
		/// </summary>
		public static Vector3 GetGameObjectPositions(string name, bool isStartPosition = false)
		{
			if (isStartPosition)
			{
				switch (name)
				{
					// All four tables share one start point, (0, -12, 0), and one in-game point,
					// (-0.1, -3.8, 0).
					case "Table_First":
					case "Table_Second":
					case "Table_Third":
					case "Table_Fourth":
						return _bottomStartPosition;
					case "WaterAndAirTool":
						// This start point is a literal rather than a field, so no setter can
						// change it.
						return new Vector3(10f, 0, 0);
					case "Xray":
						return _xRayScreenStartPosition;
					case "Bin":
						return _leftStartPosition;
					// The start point for "XrayScreen" here is (0, 6, -0.2), not the slot that
					// GetPositionByName returns for the same name.
					case "XrayScreen":
						return _topStartPosition;
					default:
						return new Vector3(0, 0, 0);
				}
			}
			else
			{
				switch (name)
				{
					case "Table_First":
					case "Table_Second":
					case "Table_Third":
					case "Table_Fourth":
						return _bottonGamePosition;
					case "WaterAndAirTool":
						return _rightGamePosition;
					case "Xray":
						return _xRayGamePosition;
					case "Bin":
						return _binGamePosition;
					case "XrayScreen":
						return _xRayScreenGamePosition;
					default:
						return new Vector3(0, 0, 0);
				}
			}
		}

		// methods fo setting start position 
		public static void SetBrushposition(Vector3 position) 
			=> _toothbrushStartPosition = position;

		/// <summary>
		/// Each setter overwrites one slot and nothing here resets them, so a value stays until the
		/// same setter runs again.
		/// </summary>
		public static void SetPincetPosition(Vector3 position) 
			=> _pincetStartPosition = position;

		public static void SetZondPosition(Vector3 position) 
			=> _zondStartPosition = position;

		public static void SetBormachinePosition(Vector3 position) 
			=> _bormachineStartPosition = position;

		public static void SetLaserStartPosition(Vector3 position) 
			=> _laserStartPosition = position;

		public static void SetPlombaToolStartPosition(Vector3 position) 
			=> _plombaToolStartPosition = position;

		public static void SetWaterToolStartPosition(Vector3 position) 
			=> _waterPointStartPosition = position;

		public static void SetAirToolStartPosition(Vector3 position) 
			=> _airPointStartPosition = position;

		public static void SetKnifeToolStartPosition(Vector3 position) 
			=> _knifeStartPosition = position;

		public static void SetSprayToolStartPosition(Vector3 position) 
			=> _sprayStartPosition = position;
		
		public static void SetSyringeToolStartPosition(Vector3 position) 
			=> _syringeStartPosition = position;
		
		public static void SetTamponToolStartPosition(Vector3 position) 
			=> _tamponStartPosition = position;
		
		public static void SetDentClipToolStartPosition(Vector3 position) 
			=> _dentClipStartPosition = position;

		public static void SetXRayScreenToolStartPosition(Vector3 position)
			=> _xRayScreenStartPosition = position;
		
		public static void SetCreamTubeToolStartPosition(Vector3 position) 
			=> _creamTubeStartPosition = position;
		
		public static void SetPolishingMachineToolStartPosition(Vector3 position) 
			=> _polishingMachineStartPosition = position;
		
		public static void SetStoneToolStartPosition(Vector3 position)
			=> _stoneToolStartPosition = position;
		
		public static void SetUltravioletToolStartPosition(Vector3 position)
			=> _ultravioletStatrtPosition = position;

		/// <summary>
		/// The wait point is fixed at (4, 5.5, -0.6) and has no setter.
		/// </summary>
		public static Vector3 GetXrayWaitPosition() => _xRayWaitPosition;
	}
}
