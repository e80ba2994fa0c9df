/*
 * Adds extra letter spacing to a UI Text by editing its mesh. The vertex stream has six vertices
 * per character, which form two triangles. The text is split on newlines to find the vertex range
 * of each line. Each character is then shifted right by _textSpacing times its position within its
 * line. Shifted vertices are also written back to the four-vertex quad buffer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
    public float _textSpacing = 1;
    public override void ModifyMesh(VertexHelper vh)
    {
        if (!IsActive() || vh.currentVertCount == 0)
        {
            return;
        }
        //获取到Text组件
        Text text = GetComponent<Text>();
        if (text == null)
        {
            Debug.LogError("Missing Text component");
            return;
        }
        List<UIVertex> verlist = new List<UIVertex>();
        vh.GetUIVertexStream(verlist);
        string[] lines = text.text.Split('\n'); //将字符按行进行分割
        //设置结构数组信息
        Line[] lineInfo = new Line[lines.Length]; //创建Line数组
        for (int i = 0; i < lineInfo.Length; i++) //赋值Line数组中的值
        {
            //判断是否是第一行
            if (i == 0)
            {
                // The first and middle lines count one extra character for their newline, and the
                // last line has none.
                lineInfo[i] = new Line(0, lines[i].Length + 1);
            }
            //判断是否不为第一行也不为最后一行
            else if ((i > 0) && (i < lineInfo.Length - 1))
            {
                lineInfo[i] = new Line(lineInfo[i - 1].EndVertexIndex + 1, lines[i].Length + 1);
            }
            else
            {
                //最后一行没有换行符
                lineInfo[i] = new Line(lineInfo[i - 1].EndVertexIndex + 1, lines[i].Length);
            }

        }

        for (int i = 0; i < lineInfo.Length; i++) //处理所有行数
        {
            // Starting at StartVertexIndex + 6 skips the first character of the line, whose offset
            // would be zero.
            for (int j = lineInfo[i].StartVertexIndex + 6; j <= lineInfo[i].EndVertexIndex; j++) //每行中字体顶点数量的循环次数
            {
                if (j < 0 || j >= verlist.Count) //判断显示顶点是否可用 
                {
                    continue;
                }
                UIVertex vertex = verlist[j]; //创建UIVertex类 并且赋值顶点

                //更改顶点的X值
                vertex.position = vertex.position + new Vector3(_textSpacing * ((j - lineInfo[i].StartVertexIndex) / 6), 0, 0);
                verlist[j] = vertex;

                //写回顶点
                if (j % 6 <= 2)
                {
                    vh.SetUIVertex(vertex, j / 6 * 4 + j % 6);
                }


                if (j % 6 == 4)
                {
                    vh.SetUIVertex(vertex, j / 6 * 4 + j % 6 - 1);
                }
            }
        }
    }
}
