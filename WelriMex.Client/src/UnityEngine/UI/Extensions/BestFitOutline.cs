/*
 * Outline effect for UI text that draws four shadow copies offset diagonally by the effect
 * distance. When the Text uses best fit, it scales that distance down so the outline follows the
 * font size actually chosen.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.UI.Extensions
{
    [AddComponentMenu("UI/Effects/Extensions/BestFit Outline")]
    public class BestFitOutline : Shadow
    {
        protected BestFitOutline()
        { }

        public override void ModifyMesh(Mesh mesh)
        {
            if (!IsActive())
                return;

            var verts = new List<UIVertex>();
            using (var vh = new VertexHelper(mesh))
                vh.GetUIVertexStream(verts);

            var text = GetComponent<Text>();
            float scale = 1;
            if (text && text.resizeTextForBestFit)
                scale = (float)text.cachedTextGenerator.fontSizeUsedForBestFit / (text.resizeTextMaxSize - 1);
                 
            int start = 0;
            int end = verts.Count;
            // Each call works on the block of vertices appended by the call before it, so the four
            // calls cover the four sign combinations of the offset.
            ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x * scale, effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, effectDistance.x * scale, -effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -effectDistance.x * scale, effectDistance.y * scale);

            start = end;
            end = verts.Count;
            ApplyShadowZeroAlloc(verts, effectColor, start, verts.Count, -effectDistance.x * scale, -effectDistance.y * scale);

            using (var vh = new VertexHelper())
            {
                vh.AddUIVertexTriangleStream(verts);
                vh.FillMesh(mesh);
            }
        }
    }
}
