/*
 * Draws a skid mark under a wheel: each frame the WheelCollider's ground hit is read, and once the
 * sideways slip reaches 0.0001 a quad is built from the previous edge of the mark to the current
 * one. An edge is two points markWidth to either side of the contact point, turned by the wheel's
 * rotation and lifted 0.01 above it. The skidding field chooses the mode: 0 only records the edge,
 * while 1 makes a new GameObject per call holding one textured quad.
 */
using UnityEngine;


public class SkidSound : MonoBehaviour
{
	public float currentFirctionValue;
	public int skidding;
	public Material skidMaterial;

	private float soundWait;
	public float soundEmition = 15.0f;
	private float skidAt = 0.0001f;
	private MeshFilter filter;
	public Mesh markMesh;
	public float markWidth = 0.15f;
	/// <summary>
	/// Holds the last edge's left and right points, written by every SkidMesh call and by
	/// getUpdatePositions.
	/// </summary>
	private Vector3[] lastPosition = new Vector3[2];
	
	public bool enableSkid;

	public bool setSkid{
		get {return enableSkid;}
		set {enableSkid = value;}
	}

	GameObject mark;
	
	void Awake ()
	{
		skidding = 0;
	}

	void Start ()
	{
		
	}
	
	void  Update ()
	{
		WheelHit wheelHit;
		this.transform.GetComponent<WheelCollider> ().GetGroundHit (out wheelHit);
		// The sign is dropped so sliding either way counts.
		currentFirctionValue = Mathf.Abs(wheelHit.sidewaysSlip);

		if(skidAt <=currentFirctionValue){
			SkidMesh();
		}else{
		}
	}

	void SkidMesh(){
		
		WheelHit wheelHit;
		this.transform.GetComponent<WheelCollider>().GetGroundHit(out wheelHit);
		if(skidding == 1){
			// Each call in this mode adds a separate object, so a long skid leaves one object per
			// skidding frame.
			mark = new GameObject("Mark is here");
			filter = mark.AddComponent<MeshFilter>();
			mark.AddComponent<MeshRenderer>();
			markMesh = new Mesh();
		}
		Vector3[] v = new Vector3[4];
		int[] tri = new int[6];
		
		// Quaternion.Euler of the wheel's own Euler angles turns the offset by the wheel's
		// rotation; with markWidth 0.15 the edge is 0.3 wide.
		v[0] = wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
			*new Vector3(markWidth, 0.01f,0);
		
		v[1] =  wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
			*new Vector3(-markWidth,0.01f,0);
		
		v[2] = wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
			*new Vector3(-markWidth, 0.01f,0);
		
		v[3] = wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
			*new Vector3(markWidth,0.01f,0);
		
		if(skidding == 0){
			
			lastPosition[0] = v[2];
			lastPosition[1] = v[3];
			
		}else{
			
			v[1] = lastPosition[0];
			v[0] = lastPosition[1];
			
			v[2] = wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
				*new Vector3(-markWidth, 0.01f,0);
			v[3] = wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
				*new Vector3(markWidth, 0.01f,0);
			
			lastPosition[0] = v[2];
			lastPosition[1] = v[3];
			
			// Vertices 0 and 1 are the previous edge and vertices 2 and 3 the current one, so the
			// two triangles cover the strip between the edges.
			tri = new int[] {0,1,2,2,3,0};
			
			markMesh.vertices = v;
			markMesh.triangles = tri;
			markMesh.RecalculateNormals();
			
			// UV v runs from 0 on the previous edge to 1 on the current one, and u runs from 0 on
			// the left to 1 on the right.
			Vector2[] uv = new Vector2[4];
			uv[0] = new Vector2(1,0);
			uv[1] = new Vector2(0,0);
			uv[2] = new Vector2(0,1);
			uv[3] = new Vector2(1,1);
			
			markMesh.uv = uv;

			filter.mesh = markMesh;
			
			mark.renderer.material = skidMaterial;
		}

	}
	
	void getUpdatePositions(){
		
		WheelHit wheelHit;
		this.transform.GetComponent<WheelCollider>().GetGroundHit(out wheelHit);
		
		// Starts a fresh mark object and records the current edge without building any quad.
		mark = new GameObject("Mark is here");
		filter = mark.AddComponent<MeshFilter>();
		mark.AddComponent<MeshRenderer>();
		markMesh = new Mesh();
		Vector3[] v = new Vector3[4];
		int[] tri = new int[6];
		
		v[0] = wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
			*new Vector3(markWidth, 0.01f,0);
		
		v[1] =  wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
			*new Vector3(-markWidth,0.01f,0);
		
		v[2] = wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
			*new Vector3(-markWidth, 0.01f,0);
		
		v[3] = wheelHit.point + Quaternion.Euler(this.transform.eulerAngles.x,this.transform.eulerAngles.y,this.transform.eulerAngles.z)
			*new Vector3(markWidth,0.01f,0);
	
		lastPosition[0] = v[2];
		lastPosition[1] = v[3];
		
		
		
		
		
	}
}
