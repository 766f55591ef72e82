/*
 * Draws a thicker outline than a single shadow by stamping copies of a UI graphic's vertices at
 * many offsets in the effect color. The vertices are read out of the mesh, the list is grown by
 * repeated ApplyShadowZeroAlloc calls, and the result is written back into the same mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeavyOutline : Shadow {
	[SerializeField]
	private bool useDoubleLine;

	public override void ModifyMesh(Mesh mesh) {
		if (!IsActive()) {
			return;
		}

		List<UIVertex> verts = new List<UIVertex>();
		using (VertexHelper help = new VertexHelper(mesh)) {
			help.GetUIVertexStream(verts);
		}

		float tmpX, tmpY;
		if (useDoubleLine) {
		    tmpX = Mathf.Abs(effectDistance.x) * 0.5f;
		    tmpY = Mathf.Abs(effectDistance.y) * 0.5f;
		}
		else {
		    tmpX = Mathf.Abs(effectDistance.x);
		    tmpY = Mathf.Abs(effectDistance.y);
		}

		// start/end mark the block appended by the previous call. Each ApplyShadowZeroAlloc turns
		// that block into a shadow at the given offset and appends a fresh copy, so the unshifted
		// graphic stays last and draws on top.
		int start = 0;
		int end = 0; 
		// With distance (2,2) and double line on, x and y each take 2 then 1, giving 16 diagonal
		// copies; without it only the four (±2,±2) copies are made. A zero component skips these
		// loops entirely.
		for (float x = Mathf.Abs(effectDistance.x); x > 0; x -= tmpX) {
			for (float y = Mathf.Abs(effectDistance.y); y > 0; y -= tmpY) {
				start = end; 
				end = verts.Count;
				ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, x, y);

				start = end; 
				end = verts.Count;
				ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, x, -y);

				start = end; 
				end = verts.Count;
				ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -x, y);

				start = end; 
				end = verts.Count;
				ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -x, -y);
			}
		}

		start = end; 
		end = verts.Count;
		ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -effectDistance.x, 0);

		start = end; 
		end = verts.Count;
		ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x, 0);

		start = end; 
		end = verts.Count;
		ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, 0, effectDistance.y);

		start = end; 
		end = verts.Count;
		ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, 0, -effectDistance.y);

		using (var helper = new VertexHelper()) {
			helper.AddUIVertexTriangleStream(verts);
			helper.FillMesh(mesh);
		}
	}
}
