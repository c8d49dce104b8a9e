// Stand-in for Vectrosity (VectorLine): a line that keeps its points; nothing is drawn, a draw records how many points were drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		// Every line made since the last Engine.Reset, in creation order, for the host's print.
		public static readonly List<VectorLine> lines = new List<VectorLine>();

		static VectorLine()
		{
			Engine.Resetting += () => lines.Clear();
			Engine.Tick += DrawAutoLines;
		}

		public string name;
		public List<Vector3> points3;
		public Material material;
		// Point count of the last draw (Draw3D, or every frame once Draw3DAuto was called).
		public int drawnCount;
		public bool isAutoDrawing;

		public VectorLine(string name, List<Vector3> points, float width)
		{
			this.name = name;
			points3 = points;
			lines.Add(this);
		}

		public void Draw3D()
		{
			drawnCount = points3 == null ? 0 : points3.Count;
		}

		// Draws now and again every frame, so later changes to points3 show without a call.
		public void Draw3DAuto()
		{
			isAutoDrawing = true;
			Draw3D();
		}

		static void DrawAutoLines()
		{
			foreach (VectorLine line in lines)
			{
				if (line.isAutoDrawing)
				{
					line.Draw3D();
				}
			}
		}
	}
}
