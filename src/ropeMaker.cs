/*
 * Builds a physics rope between this object and endTarget from generated child bodies linked by
 * CharacterJoints, and draws it with the LineRenderer. Awake picks the material and calls
 * BuildRope, which spaces the joint objects evenly and calls AddJointPhysics for each in ascending
 * order. It then reports the starting activity state. Update redraws the line from the joint
 * positions every frame, counts burn time while burnNow is set and then marks the rope snapped. It
 * fades a snapped rope's colour and then deactivates its joints; only ropes send their state to
 * other components on this object, by SendMessage.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(LineRenderer))]
public class ropeMaker : MonoBehaviour
{
	public Transform endTarget;

	/// <summary>
	/// Segments per unit of distance to endTarget, not a count: BuildRope multiplies the distance
	/// by it.
	/// </summary>
	public float ropeJoints = 0.5f;

	public float ropeDrag = 0.1f;

	public float ropeMass = 0.1f;

	public float ropeColRadius = 0.5f;

	/// <summary>
	/// The swing axis and the three limits below are copied onto every generated CharacterJoint and
	/// onto the one added to endTarget.
	/// </summary>
	public Vector3 swingAxis = new Vector3(1f, 1f, 1f);

	public float lowTwistLimit = -100f;

	public float highTwistLimit = 100f;

	public float swing1Limit = 20f;

	public ropeBurn burnScript;

	public GameObject burninator;

	public List burnList = new List();

	public bool isRope;

	public bool isChain;

	public bool isCable;

	public Material ropeTexture;

	public Material chainTexture;

	public Material cableTexture;

	/// <summary>
	/// Set by Update once burnTime reaches snapTime; for ropes it starts the colour fade.
	/// </summary>
	public bool isSnapped;

	/// <summary>
	/// While true, Update accumulates burn time and reports the state as active.
	/// </summary>
	public bool burnNow;

	/// <summary>
	/// True once BuildRope has finished; Update draws the line only while it is set.
	/// </summary>
	public bool rope;

	private Material thisTexture;

	private bool shouldBurn;

	private int snapPoint;

	private Vector3[] segmentPos;

	/// <summary>
	/// Slot 0 is never filled: it stands for this object, whose position is line point 0 and whose
	/// rigidbody anchors joint 1.
	/// </summary>
	private GameObject[] joints;

	private LineRenderer line;

	private int segments;

	private Color colorStart = new Color(1f, 1f, 1f, 1f);

	private Color colorEnd = new Color(1f, 1f, 1f, 1f);

	/// <summary>
	/// Grey level and alpha shared by both line ends, going from 1 down to 0 after snapping.
	/// </summary>
	private float colorDrain;

	private objectActivityController.objState thisObjState;

	private float burnTime;

	private GameObject thisRope;

	private float burnSpeed = 8f;

	/// <summary>
	/// With burnSpeed 8 and snapTime 2, a rope snaps after 0.25 seconds of burning.
	/// </summary>
	private float snapTime = 2f;

	public virtual void Awake()
	{
		if (this.isRope)
		{
			this.thisTexture = this.ropeTexture;
		}
		else if (this.isChain)
		{
			this.thisTexture = this.chainTexture;
		}
		else if (this.isCable)
		{
			this.thisTexture = this.cableTexture;
		}
		this.segments = 0;
		this.rope = false;
		// Runs after the material is chosen because BuildRope assigns thisTexture to the line;
		// with no type flag set, the line keeps the material it already has.
		this.BuildRope();
		this.burnNow = false;
		this.isSnapped = false;
		this.thisRope = base.gameObject;
		this.GetThisObjState();
		this.SetThisObjState();
		this.colorDrain = 1f;
	}

	public virtual void Update()
	{
		// Runs every frame, so the state sent out follows burnNow: active while burning, lose
		// otherwise.
		this.ConvertThisObjState();
		if (this.burnNow)
		{
			this.burnTime += Time.deltaTime * this.burnSpeed;
			if (!(this.burnTime < this.snapTime))
			{
				this.burnNow = false;
				this.isSnapped = true;
			}
		}
		if (this.rope)
		{
			int index = 0;
			int count = this.segments;
			// Walks indices 0 to segments - 1, one per line point.
			int step = ((index <= count) ? 1 : (-1));
			while (index != count)
			{
				int current = index;
				index += step;
				// Point 0 uses this object's position because joints[0] holds no object.
				if (current == 0)
				{
					this.line.SetPosition(current, base.transform.position);
				}
				else
				{
					this.line.SetPosition(current, this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, current)].transform.position);
				}
			}
			this.line.enabled = true;
		}
		else
		{
			this.line.enabled = false;
		}
		if (this.isRope && this.isSnapped)
		{
			// Drops by half a unit per second, so starting from 1 it reaches 0 after two seconds.
			this.colorDrain = Mathf.MoveTowards(this.colorDrain, 0f, Time.deltaTime / 2f);
			this.colorStart = new Color(this.colorDrain, this.colorDrain, this.colorDrain, this.colorDrain);
			this.colorEnd = new Color(this.colorDrain, this.colorDrain, this.colorDrain, this.colorDrain);
			this.line.SetColors(this.colorStart, this.colorEnd);
			if (this.colorDrain == 0f && this.isSnapped)
			{
				// Starts at 1 because joints[0] holds no object.
				int jointIndex = 1;
				int jointCount = this.joints.Length;
				int jointStep = ((jointIndex <= jointCount) ? 1 : (-1));
				while (jointIndex != jointCount)
				{
					int currentJoint = jointIndex;
					jointIndex += jointStep;
					// Hides each joint's ropeBurn burnClone as well as the joint itself.
					this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, currentJoint)].GetComponent<ropeBurn>().burnClone.active = false;
					this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, currentJoint)].active = false;
				}
				if (this.thisObjState == objectActivityController.objState.active)
				{
					this.thisObjState = objectActivityController.objState.lose;
					this.SetThisObjState();
				}
				// Hides the line from the next frame on.
				this.rope = false;
			}
		}
	}

	public virtual void LateUpdate()
	{
	}

	/// <summary>
	/// Only ropes read the starting state, so an objectActivityController must then be on this
	/// object.
	/// </summary>
	private void GetThisObjState()
	{
		if (this.isRope)
		{
			this.thisObjState = base.GetComponent<objectActivityController>().curObjState;
		}
	}

	private void ConvertThisObjState()
	{
		if (this.burnNow)
		{
			this.thisObjState = objectActivityController.objState.active;
			this.SetThisObjState();
		}
		else
		{
			this.thisObjState = objectActivityController.objState.lose;
			this.SetThisObjState();
		}
	}

	private void SetThisObjState()
	{
		if (this.isRope)
		{
			// Delivers the state to every component on this object with a SetCurrenObjectState
			// method.
			base.gameObject.SendMessage("SetCurrenObjectState", this.thisObjState);
		}
	}

	/// <summary>
	/// Returns the index of the first smallest value: {3, 1, 1} gives 1. values must not be empty.
	/// </summary>
	public virtual int LowestLink(int[] values)
	{
		int lowest = values[0];
		int result = 0;
		for (int i = 0; i < values.Length; i++)
		{
			if (values[RuntimeServices.NormalizeArrayIndex(values, i)] < lowest)
			{
				lowest = values[RuntimeServices.NormalizeArrayIndex(values, i)];
				result = i;
			}
		}
		return result;
	}

	public virtual void BuildRope()
	{
		this.line = base.gameObject.GetComponent<LineRenderer>();
		// Truncates: a distance of 9.9 at 0.5 gives 4 segments. A rope has at least 2, this object
		// and one piece on endTarget.
		this.segments = (int)Mathf.Max(2f, Vector3.Distance(base.transform.position, this.endTarget.position) * this.ropeJoints);
		// One line point per segment, matching the length of the joints array.
		this.line.SetVertexCount(this.segments);
		if (this.isRope)
		{
			this.line.material = this.thisTexture;
		}
		else if (this.isChain)
		{
			this.line.material = this.thisTexture;
		}
		else if (this.isCable)
		{
			this.line.material = this.thisTexture;
		}
		this.segmentPos = new Vector3[this.segments];
		this.joints = new GameObject[this.segments];
		// Tiles the texture 1.5 times per segment; for example, 4 segments give 6 repeats along
		// the line.
		this.line.material.SetTextureScale("_MainTex", new Vector2(this.joints.Length * 1.5f, 1f));
		this.segmentPos[0] = base.transform.position;
		// The loop below recomputes this last slot to the same endTarget position.
		this.segmentPos[RuntimeServices.NormalizeArrayIndex(this.segmentPos, this.segments - 1)] = this.endTarget.position;
		int gaps = this.segments - 1;
		// With 4 segments, gaps is 3, so joints 1, 2 and 3 land at one, two and three thirds of
		// the way; the last sits on endTarget.
		Vector3 segmentStep = (this.endTarget.position - base.transform.position) / gaps;
		int index = 1;
		int count = this.segments;
		int step = ((index <= count) ? 1 : (-1));
		// Ascending order matters: AddJointPhysics links joint n to joint n - 1, which must
		// already exist, and reads segmentPos[n], set just before the call.
		while (index != count)
		{
			int current = index;
			index += step;
			this.segmentPos[RuntimeServices.NormalizeArrayIndex(this.segmentPos, current)] = segmentStep * current + base.transform.position;
			this.AddJointPhysics(current);
		}
		// endTarget gets its own CharacterJoint tied to the last generated joint, closing the
		// chain at that end.
		this.endTarget.gameObject.AddComponent("CharacterJoint");
		this.endTarget.GetComponent<CharacterJoint>().connectedBody = this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, checked(this.joints.Length - 1))].transform.rigidbody;
		this.endTarget.GetComponent<CharacterJoint>().swingAxis = this.swingAxis;
		// SoftJointLimit is a struct, so each limit is read, changed and assigned back; changing
		// the copy alone would leave the joint as it was.
		SoftJointLimit lowLimit = this.endTarget.GetComponent<CharacterJoint>().lowTwistLimit;
		lowLimit.limit = this.lowTwistLimit;
		this.endTarget.GetComponent<CharacterJoint>().lowTwistLimit = lowLimit;
		SoftJointLimit highLimit = this.endTarget.GetComponent<CharacterJoint>().highTwistLimit;
		highLimit.limit = this.highTwistLimit;
		this.endTarget.GetComponent<CharacterJoint>().highTwistLimit = highLimit;
		SoftJointLimit swingLimit = this.endTarget.GetComponent<CharacterJoint>().swing1Limit;
		swingLimit.limit = this.swing1Limit;
		this.endTarget.GetComponent<CharacterJoint>().swing1Limit = swingLimit;
		// Parents endTarget to this object, as the generated joints are.
		this.endTarget.transform.parent = base.transform;
		this.rope = true;
	}

	/// <summary>
	/// Creates joint n as a child of this object with a rigidbody, sphere collider and
	/// CharacterJoint, and links it to the previous piece.
	/// </summary>
	public virtual void AddJointPhysics(int n)
	{
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)] = new GameObject("Joint_" + n);
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].transform.parent = base.transform;
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].AddComponent("Rigidbody");
		// Freezing Z position and X and Y rotation keeps each piece moving in the XY plane and
		// turning only about Z.
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<Rigidbody>().drag = this.ropeDrag;
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<Rigidbody>().mass = this.ropeMass;
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].AddComponent("SphereCollider");
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<SphereCollider>().radius = this.ropeColRadius;
		// Only cable pieces collide physically; rope and chain pieces get trigger colliders.
		if (!this.isCable)
		{
			this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<SphereCollider>().isTrigger = true;
		}
		// Rope pieces get the ropePiece tag and a ropeBurn given the burn particle and their own
		// transform.
		if (this.isRope)
		{
			this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].AddComponent("ropeBurn");
			this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].tag = "ropePiece";
			this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<ropeBurn>().burnParticle = this.burninator;
			this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<ropeBurn>().curParentTransform = this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].transform;
		}
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].AddComponent("CharacterJoint");
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().swingAxis = this.swingAxis;
		SoftJointLimit lowLimit = this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().lowTwistLimit;
		lowLimit.limit = this.lowTwistLimit;
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().lowTwistLimit = lowLimit;
		SoftJointLimit highLimit = this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().highTwistLimit;
		highLimit.limit = this.highTwistLimit;
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().highTwistLimit = highLimit;
		SoftJointLimit swingLimit = this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().swing1Limit;
		swingLimit.limit = this.swing1Limit;
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().swing1Limit = swingLimit;
		// Placed at the position BuildRope worked out for index n.
		this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].transform.position = this.segmentPos[RuntimeServices.NormalizeArrayIndex(this.segmentPos, n)];
		// Joint 1 hangs from this object's rigidbody, which RequireComponent ensures is present;
		// each later joint hangs from the one before it.
		if (n == 1)
		{
			this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().connectedBody = base.transform.rigidbody;
		}
		else
		{
			this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, n)].GetComponent<CharacterJoint>().connectedBody = this.joints[RuntimeServices.NormalizeArrayIndex(this.joints, checked(n - 1))].rigidbody;
		}
	}
}
