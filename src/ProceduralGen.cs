/*
 * Fills world positions x and z from -4 to 4 with randomly chosen spikes at scene start. Per cell,
 * two random values decide whether a spike appears, its pitch, its segment count, and which clip
 * and colour it takes by shared index.
 */
using UnityEngine;

[System.Serializable]
public class ProceduralGen : MonoBehaviour {
    public float Yoffset;
    private float pitchMod;
    public AudioClip[] clipStorage;
    public Color[] colorStorage;
    public GameObject prefab;
    private AudioSource cloneAudio;

    // Use this for initialization
    public virtual void Start() {
        randomiseGrid();
    }
    // Update is called once per frame
    public virtual void Update() {
    }
    public virtual void plantSpike(int xPos, int zPos, int diceOne, int diceTwo) {
        Vector3 pos = new Vector3(xPos, Yoffset, zPos);
        var clone = (GameObject)Object.Instantiate(prefab, pos, Quaternion.identity);
        clone.transform.parent = transform;
        // Pitch halves per step of diceOne plus a small offset: diceOne 2, diceTwo 3 gives
        // 0.5+0.003 = 0.503.
        pitchMod = Mathf.Pow(0.5f,diceOne-1)+0.001f*diceTwo;
        cloneAudio = (AudioSource)clone.GetComponent(typeof(AudioSource));
        cloneAudio.clip = clipStorage[diceTwo];
        cloneAudio.pitch = pitchMod;
        cloneAudio.Play();
        RenderSpike rs = (RenderSpike)clone.GetComponent(typeof(RenderSpike));
        rs.segments *= diceOne;
        rs.c1 = colorStorage[diceTwo];
    }

    public virtual void randomiseGrid() {
        for (var xCount = -4; xCount < 5; xCount++) {
            for (var zCount = -4; zCount < 5; zCount++) {
                // Integer Random.Range excludes the upper bound, giving 1 to 5; only 1, 2 or 3
                // plant a spike, about 60% of cells.
                var tempDieOne = Random.Range(1,6);
                var tempDieTwo = Random.Range(0,clipStorage.Length);
                if (tempDieOne < 4) {
                    plantSpike(xCount, zCount,tempDieOne,tempDieTwo);
                }
            }
        }
    }
}
