/*
 * Moves the object each frame to an anchor's position plus one of a set of random offsets,
 * stepping through them in order. Awake builds the anchor from a sibling AnchoredPointMaker and
 * fills the offsets once. Update then reads them.
 */
using UnityEngine;

[System.Serializable]
public class Jitter : MonoBehaviour
{
  [System.NonSerialized]
  public Transform anchoredPoint;

  public int numberOfJitterPoints;

  public UnityScript.Lang.Array jitterPoints;

  public int currentJitterPoint;

  public float randomJitterRange;

  public Jitter()
  {
    numberOfJitterPoints = 10;
    jitterPoints = new UnityScript.Lang.Array(numberOfJitterPoints);
    currentJitterPoint = 0;
  }

  public void Awake()
  {
    // Awake needs an AnchoredPointMaker on the same GameObject to build the anchor.
    var anchoredPointMaker = (AnchoredPointMaker)this.gameObject.GetComponent("AnchoredPointMaker");
    anchoredPoint = anchoredPointMaker.MakeAnchoredPoint().transform;

    for (int i = 0; i < numberOfJitterPoints; i++)
    {
      // With randomJitterRange at 0, every offset is zero and the object sits exactly on the
      // anchor.
      var x = Random.Range(randomJitterRange, -randomJitterRange);
      var y = Random.Range(randomJitterRange, -randomJitterRange);
      var z = Random.Range(randomJitterRange, -randomJitterRange);
      jitterPoints[i] = new float[] {
        x,
        y,
        z
      };
    }
  }

  public void Update()
  {
    var AP = anchoredPoint.position;
    // Each entry is a float[3] of x, y, z offsets that is added to the anchor's position.
    var JP = (float[])jitterPoints[currentJitterPoint];
    transform.position = new Vector3(AP.x + JP[0], AP.y + JP[1], AP.z + JP[2]);
    currentJitterPoint++;

    // With the default 10 points, the index runs 0 to 9 and then wraps to 0, so the same pattern
    // repeats every 10 frames.
    if (currentJitterPoint >= numberOfJitterPoints)
      currentJitterPoint = 0;

  }
  public void Main()
  {
  }
}
