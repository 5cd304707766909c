/*
 * Builds one triangle per cell of a totalWidth by totalHeight grid and caches the result in static
 * fields, split into meshes of at most 21666 triangles. GetMeshes reuses the cache when every mesh
 * exists and the count matches; Cleanup destroys them. All three vertices of a triangle share one
 * position in -1..1, with corner UVs in uv and the cell coordinate in uv2.
 */
using System;
using UnityEngine;

[Serializable]
public class Triangles : MonoBehaviour 
{
    [NonSerialized]
    public static Mesh[] meshes;
    [NonSerialized]
    public static int currentTris;
	
	public static bool HasMeshes()
	{
		// Array.Exists is true if any entry is null, so this requires every mesh to be present.
		return null!=meshes && Array.Exists(meshes, delegate(Mesh m){ return null==m;}) == false;		
	}

	public static void Cleanup()
	{
		if (null == meshes) return;
		for (int i = 0; i < meshes.Length; i++)
		{
			if (null != meshes[i])
			{
				DestroyImmediate(meshes[i]);
				meshes[i] = null;
			}
		}
		meshes = null;
	}
	
	public static Mesh[] GetMeshes( int totalWidth, int totalHeight )
	{
		if (HasMeshes() && currentTris == (totalWidth * totalHeight)) return meshes;

		int maxTriangles = 21666; // tris per Mesh
		int triCount = totalWidth * totalHeight;
		currentTris = triCount;
		// Example: a 200×200 grid is 40000 triangles, giving ceil(40000/21666) = 2 meshes of 21666
		// and 18334.
		int totalCount = Mathf.CeilToInt(1f * triCount / (1f * maxTriangles));
		meshes = new Mesh[totalCount];

		int triOffset = 0;
		int i = 0;
		for (triOffset = 0; triOffset < triCount; triOffset += maxTriangles)
		{
			// Only the last chunk gets fewer than maxTriangles.
			int tempTriCount = Mathf.FloorToInt(Mathf.Clamp(triCount - triOffset, 0, maxTriangles));
			meshes[i] = GetMesh( tempTriCount, triOffset, totalWidth, totalHeight );
			i++;
		}
		return meshes;
	}
	
	public static Mesh GetMesh( int triCount, int triOffset, int totalWidth, int totalHeight)
	{
		Mesh m = new Mesh();
		// DontSave keeps the mesh out of saved scenes, so it must be destroyed explicitly, as
		// Cleanup does.
		m.hideFlags = HideFlags.DontSave;
		
		Vector3[] vertices = new Vector3[triCount * 3];
		Vector2[] uvs = new Vector2[triCount * 3];
		Vector2[] uv2 = new Vector2[triCount * 3];
		int[] triangles = new int[triCount * 3];
		
		for (int i = 0; i < triCount; i++)
		{
			int offset = i * 3;
			int texIndex = triOffset + i;
	        // Example: width 4, height 2, texIndex 5 gives baseU 1/4 = 0.25 and baseV 1/2 = 0.5,
	        // so basePos is (-0.5, 0, 1).
	        float baseU = Mathf.Floor(texIndex % totalWidth) / totalWidth;
	        float baseV = Mathf.Floor(texIndex / totalWidth) / totalHeight;
	        
			Vector3 basePos = new Vector3((baseU*2)-1, (baseV*2)-1, 1);
		    vertices[offset + 0] = basePos;
		    vertices[offset + 1] = basePos;
		    vertices[offset + 2] = basePos;
		    
		    // uv
		    uvs[offset + 0] = new Vector2(0, 0);
		    uvs[offset + 1] = new Vector2(1, 0);
		    uvs[offset + 2] = new Vector2(0, 1);
		    
		    // uv2
		    uv2[offset + 0] = new Vector2(baseU, baseV);
		    uv2[offset + 1] = new Vector2(baseU, baseV); 
		    uv2[offset + 2] = new Vector2(baseU, baseV); 
		    
		    triangles[offset + 0] = offset + 0;
		    triangles[offset + 1] = offset + 1;
		    triangles[offset + 2] = offset + 2;
	    }
		m.vertices = vertices;
		m.triangles = triangles;
		m.uv = uvs;
		m.uv2 = uv2;
		return m;
	}
}
