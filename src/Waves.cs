/*
 * Animates a mesh into moving waves by resetting every vertex height each frame from Perlin noise
 * sampled at its x and z plus elapsed time.
 */
using UnityEngine;

public class Waves : MonoBehaviour {

    public float scale = 7f ;
    public float heightScale = 1f ;
    private Vector2 v2SampleStart = new Vector2(0 , 0);

    void Update(){
        MeshFilter MF = GetComponent<MeshFilter>();
        Vector3[] vertices = MF.mesh.vertices;

        for (int i = 0 ; i < vertices.Length ; i++){
            // Perlin output near 0 to 1 keeps heights within about 0 to heightScale.
            vertices[i].y = heightScale * Mathf.PerlinNoise(
                                                                Time.time + vertices[i].x * scale,
                                                                Time.time + vertices[i].z * scale
            );
        }

        MF.mesh.vertices = vertices;
    }
	

}
