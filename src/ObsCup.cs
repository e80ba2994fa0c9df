/*
 * Cup that counts entered particles through EnterNum, whose setter refreshes the face sprite. It
 * becomes dynamic when flow generation starts.
 */
using DG.Tweening;
using UnityEngine;

public class ObsCup : ObsRigidbody
{

    public SpriteRenderer expression;
    int enterNum;

    public int EnterNum
    {
        get { return enterNum; }

        set
        {
            enterNum = value;
            SetCupExpression();
        }
    }

    public CupType cupType;
    public FlowerInfo fi;
    private bool isSucceed;
    public int succeedNum = 20;

    private Vector3 lastPos = new Vector3(10000, 10000, 10000);

    public override void Register()
    {
        base.Register();
        EventDispatcher.Instance.AddListenerTrigger("Event_StartGeneratorFlowObj", OnGeneratorFlowObj );
    }

    public override void Unregister()
    {
        base.Unregister();
        EventDispatcher.Instance.RemoveListenerTrigger("Event_StartGeneratorFlowObj", OnGeneratorFlowObj );
    }

    void OnGeneratorFlowObj(object obj)
    {
        SetRigidbodyState(true);
    }

    void SetCupExpression()
    {
        if (EnterNum == 0)
        {
            expression.sprite = ResourceManager.Load<Sprite>("Texture/" + "UI_expression_2");
        }
        else if (EnterNum == 1)
        {
            expression.sprite = ResourceManager.Load<Sprite>("Texture/" + "UI_expression_1");
        } else if (EnterNum >= succeedNum && !isSucceed)
        {
            expression.sprite = ResourceManager.Load<Sprite>("Texture/" + "UI_expression_3");
            isSucceed = true;
            if(fi!=null)
                fi.Play();
        }
    }

    public void SetFlowerIcon(string iconName)
    {
        fi.SetFlowerIcon(iconName);
    }

    public void SetFlower(FlowerInfo fi)
    {
        this.fi = fi;
    }
}
