/*
 * Shows a progress value by resizing an image along one axis, with maxValue as the full length in
 * rect units.
 */
using UnityEngine;
using UnityEngine.UI;
public class ProcessItem : MonoBehaviour {
    public Dir dir;
    public Image image_process;
    private float _process;
    public float maxValue=100;
    public float Process{get{return _process;}}
    public void SetValue(float process)
    {
        // process is clamped to 0..1 first, so 1.5 with maxValue 100 gives 100. With no image set,
        // nothing changes, including Process.
        if(image_process != null){
            process = Mathf.Clamp(process, 0, 1);
            if(dir==Dir.H){
                image_process.rectTransform.sizeDelta = new Vector2(maxValue * process, image_process.rectTransform.sizeDelta.y);
            }else if(dir == Dir.V){
                image_process.rectTransform.sizeDelta= new Vector2(image_process.rectTransform.sizeDelta.x, maxValue * process);
            }
            _process = process;
        }
    }
    public enum Dir
    {
        H,
        V
    }
}
