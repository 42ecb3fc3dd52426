/*
 * Draws a freehand line that follows the mouse while the left button is held. A press restarts the
 * line with two copies of the start point. Each held frame adds a point once the pointer has moved
 * more than threshold, and UpdateLine pushes only the points added since its last call. Releasing
 * stops drawing but leaves the rendered line in place until the next press.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(LineRenderer))]
public class LineRendererTest : MonoBehaviour {

	LineRenderer lineRenderer;
	Camera thisCamera;

	int lineCount = 0;

	List<Vector3> linePoints = new List<Vector3>();

	public float startWidth = 1.0f;
	public float endWidth = 1.0f;
	public float threshold = 0.001f;

	/// <summary>
	/// Starts far away so the first move always passes the threshold. It is not reset on press.
	/// </summary>
	Vector3 lastPos = Vector3.one * float.MaxValue;

	private bool crtaj;

	// Use this for initialization
	void Awake ()
	{

		thisCamera = Camera.main;
		lineRenderer = GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			linePoints.Clear();
			lineRenderer.SetVertexCount(2);
			Vector3 mousePos = Input.mousePosition;
			mousePos.z = thisCamera.nearClipPlane;
			Vector3 pos = thisCamera.ScreenToWorldPoint(mousePos);
			pos = new Vector3(pos.x, pos.y, 0);
			lineCount = 0;
			linePoints.Add(pos);
			linePoints.Add(pos);

			crtaj = true;
		}

		else if (Input.GetMouseButtonUp(0))
		{
			crtaj = false;
			linePoints.Clear();
		}
		else if(Input.GetMouseButton(0) && crtaj){
			Vector3 mousePos = Input.mousePosition;
			mousePos.z = thisCamera.nearClipPlane;
			Vector3 pos = thisCamera.ScreenToWorldPoint(mousePos);
			// Compares world positions at near-clip depth, before z is flattened. Moves of
			// threshold or less are skipped for that frame.
			float dist = Vector3.Distance(lastPos, pos);
			if (dist <= threshold) return;
			lastPos = pos;
			
			if (linePoints == null)
			{
				linePoints = new List<Vector3>();
			}
			
			pos = new Vector3(pos.x, pos.y, 0);
			
			linePoints.Add(pos);
			UpdateLine();
		}
	}
	
	void UpdateLine ()
	{
		lineRenderer.SetWidth(startWidth, endWidth);
		
		lineRenderer.SetVertexCount(linePoints.Count);
		
		
		// Starts at lineCount so earlier vertices are not rewritten. After a press lineCount is 0,
		// so both seeded points get set as well.
		for(int i = lineCount; i < linePoints.Count; i++)
		{
			lineRenderer.SetPosition(i, linePoints[i]);	
		}
		lineCount = linePoints.Count;	
	}
}
