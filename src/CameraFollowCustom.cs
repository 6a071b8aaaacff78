/*
 * A smooth-follow camera that trails the target at a set horizontal distance, easing its yaw and
 * height toward the target each LateUpdate. Update reads the wall index from the character
 * controller, and that index picks the height offset: heightInput on wall zero, 1.5 on any other.
 * The camera also copies the target's roll, so it tilts with the character.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraFollowCustom : MonoBehaviour 
{
	public Transform target;
	public Transform targetHeight;
	public GameObject character;
	public GameObject characterPivot;
	private GP_CharacterController other;
	public float distance;
	public float heightInput;
	private float height;
	public float heightDamping;
	public float rotationDamping;
	private float floatTime;
	private int currentWallIndex;
	private float rate = 0.0f;
	private float rateMult = 0.0f;
	
	public virtual void Start()
	{
		other = (GP_CharacterController)characterPivot.GetComponent(typeof(GP_CharacterController));
	}
	
	public virtual void Update()
	{
		rate += Time.deltaTime/4;
		currentWallIndex = other.currentWall;
		
	}
	
	public virtual void LateUpdate()
	{
		// Uses the index that Update cached this frame.
		if(currentWallIndex != 0)
		{
			height = 1.5f;
		}
		else
		{
			height = heightInput;
		}
		
		if (!target)
		{return;}
		
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = targetHeight.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
			
		// Damping times deltaTime is the fraction moved per frame; for example, rotationDamping 3
		// at 60 fps closes about 5% of the remaining angle each frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		transform.position = target.position;
		
		// Steps back distance units along the eased yaw only, so the offset is horizontal before
		// the height is replaced below.
		transform.position -= currentRotation * Vector3.forward * distance;
		
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		transform.LookAt (target);
		
		var tempZ = target.transform.eulerAngles.z;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, tempZ);
		
		floatTime += Time.deltaTime;
		
		
		
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Distance")
		{	
			rateMult = 1.0f;
		}
	}
	
}
