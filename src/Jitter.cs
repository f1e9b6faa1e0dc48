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

  /// <summary>
  /// The constructor sets the count and sizes the array before Unity applies serialized values, so
  /// an Inspector value for numberOfJitterPoints can differ from the array size. A larger count
  /// would index past the array in Awake.
  /// </summary>
  public Jitter()
  {
    numberOfJitterPoints = 10;
    jitterPoints = new UnityScript.Lang.Array(numberOfJitterPoints);
    currentJitterPoint = 0;
  }

  public void Awake()
  {
    var APM = this.gameObject.GetComponent("AnchoredPointMaker");
    anchoredPoint = ((Transform)global::Boo.Lang.Runtime.RuntimeServices.Coerce(global::Boo.Lang.Runtime.RuntimeServices.GetProperty(global::Boo.Lang.Runtime.RuntimeServices.Invoke(APM, "MakeAnchoredPoint", (new System.Object[0] as System.Object[])), "transform") as System.Object, typeof(Transform)));

    for (int i = 0; i < (numberOfJitterPoints); i = checked(((int)(i)) + 1))
    {
      // Random.Range with float arguments returns a value between them whatever their order, so
      // each axis offset lies within plus or minus randomJitterRange. With 0.1 that is roughly
      // -0.1 to 0.1.
      var x = Random.Range(randomJitterRange, (randomJitterRange * -1));
      var y = Random.Range(randomJitterRange, (randomJitterRange * -1));
      var z = Random.Range(randomJitterRange, (randomJitterRange * -1));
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
    // Each entry is a float[3] of x, y, z offsets that is read through Boo runtime slicing and
    // added to the anchor's position.
    var JP = jitterPoints[currentJitterPoint];
    transform.position = new UnityEngine.Vector3(global::Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", AP.x, global::Boo.Lang.Runtime.RuntimeServices.GetSlice(JP, "", new System.Object[] {
              ((System.Object)(0))
            }) as System.Object)), global::Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", AP.y, global::Boo.Lang.Runtime.RuntimeServices.GetSlice(JP, "", new System.Object[] {
            ((System.Object)(1))
          }) as System.Object)), global::Boo.Lang.Runtime.RuntimeServices.UnboxSingle(global::Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", AP.z, global::Boo.Lang.Runtime.RuntimeServices.GetSlice(JP, "", new System.Object[] {
        ((System.Object)(2))
      }) as System.Object)));
    currentJitterPoint = checked(((int)(currentJitterPoint)) + 1);

    // Wrapping at numberOfJitterPoints replays the same offsets in a fixed cycle. With 10 points
    // the index runs 0 through 9 and then returns to 0.
    if (!((currentJitterPoint < (numberOfJitterPoints))))
      currentJitterPoint = 0;

  }
  public void Main()
  {
  }
}
