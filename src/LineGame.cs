/*
 * A connect-the-dots puzzle. Start draws black guide lines for the required pairs, and while the
 * mouse button is held, reaching a point within 0.5 units starts or extends a green line. A
 * segment is kept only if its pair is required and not yet drawn. Each release clears the attempt
 * and opens the trigger if all pairs were drawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LineGame : BaseTrigger
{
    public GameObject lineItem;
    public GameObject oldline;
    public Transform[] pointArray;
    List<LineRenderer> lineList = new List<LineRenderer>();

    /// <summary>
    /// 当前提线点
    /// </summary>
    LineRenderer curLine;
    /// <summary>
    /// 当前点
    /// </summary>
    int curPoint;
    /// <summary>
    /// 正确的连线
    /// </summary>
    public List<Vector2> linePointList;
    /// <summary>
    /// 已存在的连线
    /// </summary>
    List<Vector2> hasLinePointList = new List<Vector2>();

    void Start()
    {
        foreach (var item in linePointList)
        {
            var lineRenderer = Instantiate(oldline, transform,false).GetComponent<LineRenderer>();
            lineRenderer.SetPosition(0, new Vector3(pointArray[(int)(item.x-1)].position.x, pointArray[(int)(item.x -1)].position.y, 89.5f));
            lineRenderer.SetPosition(1, new Vector3(pointArray[(int)(item.y-1)].position.x, pointArray[(int)(item.y-1)].position.y, 89.5f));
            lineRenderer.startColor = Color.black;
            lineRenderer.endColor = Color.black;
        }
    }

    void Update()
    {
        var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        pos = new Vector3(pos.x, pos.y,89);
        if (Input.GetMouseButton(0))
        {
            // 检测临近的点
            var point = CheckPoint(pos);
            if (point != null)
            {
                OnNearPoint(point);
            }
            if (curLine != null)
            {
                curLine.SetPosition(1, new Vector3(pos.x, pos.y,89));
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Runs on every release. The 0.5-second delay leaves the drawn lines visible for a
            // moment before they are removed.
            StartCoroutine(DrawOver(Check()));
        }
    }

    void OnNearPoint(Transform point)
    {
        if (curLine != null)
        {
            curLine.SetPosition(1, new Vector3(point.position.x, point.position.y, 89));
            Vector2 linePoint;
            int newPoint = int.Parse(point.gameObject.name);
            // Ordering the pair as (smaller, larger) makes a drag from 3 to 1 match the same entry
            // (1,3) as a drag from 1 to 3. Holding over the current point gives a pair like (3,3),
            // which fails the check unless it is listed.
            if (newPoint > curPoint)
            {
                linePoint = new Vector2(curPoint, newPoint);
            }
            else
            {
                linePoint = new Vector2(newPoint, curPoint);
            }
            if (linePointList.Contains(linePoint)&& !hasLinePointList.Contains(linePoint))
            {
                hasLinePointList.Add(linePoint);
            }
            else
            {
                // A wrong or repeated pair leaves the current line following the cursor from its
                // last point.
                return;
            }
        }
        curPoint = int.Parse(point.gameObject.name);
        curLine = Instantiate(lineItem, transform, false).GetComponent<LineRenderer>();
        curLine.startColor = Color.green;
        curLine.endColor = Color.green;
        curLine.SetPosition(0, new Vector3(point.position.x, point.position.y, 89));
        lineList.Add(curLine);
    }

    /// <summary>
    /// 检测点
    /// </summary>
    Transform CheckPoint(Vector3 pos)
    {
        foreach (var item in pointArray)
        {
            if (Vector3.Distance(item.position, pos) <= 0.5f)
            {
                return item;
            }
        }
        return null;
    }
    /// <summary>
    /// 判断
    /// </summary>
    bool Check()
    {
        // hasLinePointList receives only distinct entries of linePointList, so equal counts mean
        // every required pair was drawn, as long as the list has no duplicates.
        if (hasLinePointList.Count == linePointList.Count)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 画完
    /// </summary>
    IEnumerator DrawOver(bool isWin)
    {
        yield return new WaitForSeconds(0.5f);
        foreach (var item in lineList)
        {
            Destroy(item.gameObject);
        }
        lineList.Clear();
        hasLinePointList.Clear();
        curPoint = 0;
        if (isWin)
        {
            OnOpen();
        }
    }

    protected override void OnOpen()
    {
        BaseOpen();
        AudioManager.Instance.GetPlayByAudioClip(Clip);
    }

    protected override void OnClick()
    {

    }
}
