/*
 * At start, adds a flat ambient colour to every scene light probe's spherical-harmonics
 * coefficients and writes the edited array back. Each probe holds 27 floats, laid out as nine
 * terms of three colour channels at index + 3 * term + channel. The ambient helper touches only
 * the first term of each probe. AddSHDirectionalLight spreads a coloured light from one direction
 * over all nine terms in the same layout.
 */
using UnityEngine;

[System.Serializable]
public class LightProbeAddAmbient : MonoBehaviour {
	public Color ambient;
	public float rimLightIntensity = 0.5f;
	
	public void  Awake (){}
	
	public void  Start (){
    	// Probe edits go to this copy, which then becomes the active probe set.
    	LightmapSettings.lightProbes = Object.Instantiate(LightmapSettings.lightProbes) as LightProbes;
    	
    	float[] temp = LightmapSettings.lightProbes.coefficients;
    	// This is 9 terms times 3 channels, so probe n starts at n * 27; for example, probe 2
    	// starts at 54.
    	int numSHCoeffs = 27;
    	int numLightProbes = LightmapSettings.lightProbes.count;
    	
    	Vector3[] lightProbesPositions = LightmapSettings.lightProbes.positions;
    	
     	for(int n = 0; n < numLightProbes; n++)
     	{
         AddSHAmbientLight(ambient, temp, n*numSHCoeffs);
     	}
     		
     	// Edits to the local array reach the probes only through this assignment.
     	LightmapSettings.lightProbes.coefficients = temp;
	}
	
	
 	/// <summary>
 	/// Adds the colour, scaled by one constant, to offsets 0 to 2 (r, g, b) of the probe starting
 	/// at index.
 	/// </summary>
 	public void  AddSHAmbientLight ( Color color  ,   float[] coefficients  ,   int index  ){
		float s = 3.5449078f;
		coefficients[index + 0] += color.r * s;
		coefficients[index + 1] += color.g * s;
		coefficients[index + 2] += color.b * s;
 	}

	/// <summary>
	/// Fills s with the nine basis values for the given direction. Each value is multiplied by the
	/// colour channel times the doubled intensity times f, and added at index + 3n + channel.
	/// </summary>
	public void  AddSHDirectionalLight ( Color color  ,   Vector3 direction  ,   float intensity  ,   float[] coefficients  ,   int index  ){
   		float s1 = 0.2820948f; // 1/2 * sqrt (1/pi)
   		float s2 = 0.48860252f; // 1/2 * sqrt (3/pi)
   		float s3 = 1.0925485f; // 1/2 * sqrt (15/pi)
   		float s4 = 0.9461747f; // 3/4 * sqrt (5/pi)
   		float s5 = 0.54627424f; // 1/4 * sqrt (15/pi)
   		// This is one third, subtracted from z squared in the Y20 term.
   		float s6 = 0.33333334f;
   	
   		float[] s = new float[9];
   		s[0] = s1;					// Y00
   		s[1] = -direction.y * s2;	// Y1n1
   		s[2] =  direction.z * s2;	// Y1p0
   		s[3] = -direction.x * s2;	// Y1p1
   		s[4] =  direction.x * direction.y * s3;				// Y2n2
   		s[5] = -direction.y * direction.z * s3;				// Y2n1
   		s[6] = (direction.z * direction.z  - s6 * 1) * s4;	// Y20
   		s[7] = -direction.x * direction.z * s3;				// Y2p1
   		s[8] = (direction.x * direction.x - direction.y * direction.y) * s5;	// Y2p2
   
   		// corresponding SH factor when the spherical function is not coplanar
   		float f = 2.956793f;
   		intensity *= 2;
   		float lr = color.r * intensity * f;
   		float lg = color.g * intensity * f;
   		float lb = color.b * intensity * f;
   		for(int n=0;n<9;n++)
   		{
       		float v = s[n];
	   		coefficients[index +3*n+0] += v*lr;
	   		coefficients[index +3*n+1] += v*lg;
	   		coefficients[index +3*n+2] += v*lb;
   		}
   	}
}
