/*
 * Represents one drawable line. Each new point extends a local-space LineRenderer, and from the
 * second point on, adds a BoxCollider2D spanning the new segment as a child of the renderer
 * object. Guide points and player points differ in collider tag, initial enabled state, sound and
 * events. DrawLineManager creates lines through Create, feeds them with OnDrawing and finishes
 * player lines with OnDrawEnd, which enables the colliders and adds one Rigidbody2D so the line
 * and its colliders move as one body.
 */
using System.Collections.Generic;
using UnityEngine;
public class GameLine : MonoBehaviour
{
    public GameObject virtualPromptLine;
    List<Vector2> listPoint = new List<Vector2>();
    public LineRenderer lineRenderer;
    private List<BoxCollider2D> listCollider = new List<BoxCollider2D>();
    public static GameLine Create(Material lineMaterial, Color lineColor)
    {
        GameObject g = new GameObject("LineParent");
        GameLine gameLine = g.AddComponent<GameLine>();
        gameLine.Init(lineMaterial, lineColor);
        return gameLine;
    }
    float lineLength;
    public float LineLength
    {
        get { return lineLength; }
    }
    bool isPromptLineMove;
    public bool IsPromptLineMove
    {
        get { return isPromptLineMove; }
        set { isPromptLineMove = value; }
    }
    public void Init(Material lineMaterial, Color lineColor)
    {
        lineRenderer = new GameObject("Line").AddComponent<LineRenderer>();
        lineRenderer.transform.parent = this.transform;
        lineRenderer.material = lineMaterial;
        lineRenderer.positionCount = 0;
        lineRenderer.startWidth = 0.04f;
        lineRenderer.endWidth = 0.04f;
        lineRenderer.receiveShadows = false;
        lineRenderer.textureMode = LineTextureMode.RepeatPerSegment;
        SetColor(lineColor);
        lineRenderer.useWorldSpace = false;
        lineLength = 0;
    }
    //线的绘制
    public bool OnDrawing(Vector2 mousePosition, bool isGuide = false)
    {
        // A point already in the line is ignored and returns false, as does any point once the
        // renderer is gone.
        if (!listPoint.Contains(mousePosition))
        {
            if (lineRenderer == null)
                return false;
            if (!isGuide)
            {
                DrawLineManager.Instance.PlayPaintBrushSound(true);
            }
            //Add the new ray position to our list of positions
            listPoint.Add(mousePosition);
            //Apply that list to the LineRenderer component
            lineRenderer.positionCount = listPoint.Count;
            //Set the LineRender's last position by taking the last value from the list of created positions
            lineRenderer.SetPosition(listPoint.Count - 1, listPoint[listPoint.Count - 1]);
            //This will only run on any frame past the first - as it requires at least two positions to check agaisnt and make a box collider
            if (listPoint.Count >= 2)
            {
                //Determine the previous position (we subtract 2 as,remember, lists begin at 0 not 1...)
                Vector2 previous = listPoint[listPoint.Count - 2];
                //Determine the new current position. Again, we subtract 1...
                Vector2 newPoint = listPoint[listPoint.Count - 1];

                //线长
                float length = Vector2.Distance(newPoint, previous) * 10;
                // Each segment adds ten times its world distance, e.g. (0,0) to (0.3,0.4) adds 5.
                // The same value is sent with Event_OnDrawingLine.
                lineLength += length;
                //创建碰撞器
                BoxCollider2D edge = new GameObject("Collider").AddComponent<BoxCollider2D>();
                //将碰撞器的位置移动到上一个点和现在点的中心
                edge.transform.position = (previous + newPoint) / 2f;
                // Points the box's x axis along the segment, so its width, set to the segment
                // length, covers it end to end.
                edge.transform.right = (newPoint - previous).normalized;
                edge.transform.parent = this.lineRenderer.transform;
                //将碰撞器的宽改为两点之间的距离，碰撞器的厚度与线的厚度一致
                edge.size = new Vector2((newPoint - previous).magnitude, 0.04f);
                // Player colliders stay disabled while drawing, so the raycasts in
                // DrawLineManager.OnTouch do not hit the stroke's own segments until OnDrawEnd
                // enables them.
                edge.enabled = isGuide;
                edge.tag = isGuide ? "PromptLine" : "LineCollider";
                listCollider.Add(edge);
                if (!isGuide)
                {
                    EventDispatcher.Instance.InvokeTrigger("Event_OnDrawingLine", length);
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Scales thickness from the base 0.04: a size of 30 gives 1.2, and a size of 1 restores 0.04.
    /// </summary>
    public void ChangeLineColliderSize(float size)
    {
        for (int i = 0; i < listCollider.Count; i++)
        {
            listCollider[i].size = new Vector2(listCollider[i].size.x, 0.04f * size);
        }
    }

    public void ChangeLineColliderTrigger(bool isTrigger)
    {
        for (int i = 0; i < listCollider.Count; i++)
        {
            listCollider[i].isTrigger = isTrigger;
        }
    }
    public void OnDrawEnd()
    {
        if (lineRenderer == null)
            return;
        DrawLineManager.Instance.PlayPaintBrushSound(false);
        SetBoxColliderEnable(true);
        AddRigidbody();
    }
    /// <summary>
    /// Walks the renderer's children and expects each one to carry a BoxCollider2D, as OnDrawing
    /// creates them.
    /// </summary>
    public void SetBoxColliderEnable(bool isEnable)
    {
        for (int i = 0; i < lineRenderer.transform.childCount; i++)
        {
            lineRenderer.transform.GetChild(i).GetComponent<BoxCollider2D>().enabled = isEnable;
        }
    }
    /// <summary>
    /// Adds the body only once, on the renderer object, so all segment colliders move with it.
    /// </summary>
    public void AddRigidbody()
    {
        if (lineRenderer.gameObject.GetComponent<Rigidbody2D>() == null)
        {
            Rigidbody2D r = lineRenderer.gameObject.AddComponent<Rigidbody2D>();
            r.mass = 2;
            r.drag = 1;
            r.sharedMaterial = DrawLineManager.Instance.linePhy;
        }
    }
    //Destroys everything (Particularily used when the player is redrawing their lines)
    public void SetActive(bool isActive)
    {
        // Clears points and colliders and destroys the renderer immediately. Afterwards
        // GetColliderCount returns 0 and OnDrawing returns false.
        if (!isActive)
        {
            listCollider.Clear();
            listPoint.Clear();
            if (lineRenderer != null)
                DestroyImmediate(lineRenderer.gameObject);
        }
        gameObject.SetActive(isActive);
    }
    /// <summary>
    /// Child count of the renderer, which equals the number of segment colliders.
    /// </summary>
    public int GetColliderCount()
    {
        if (lineRenderer == null)
            return 0;
        return lineRenderer.transform.childCount;
    }
    public void SetColor(Color color)
    {
        if (lineRenderer != null)
        {
            lineRenderer.startColor = color;
            lineRenderer.endColor = color;
        }
    }
}
