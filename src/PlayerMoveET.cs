/*
 * Movement and skill logic driven through public methods: jump, dive, move left or right, dash,
 * and trigger a character skill. All of them act on the Rigidbody2D of the Player-tagged object
 * found at start. A dash sets the static isSprinting flag, which blocks normal moves; each physics
 * step then holds a fixed horizontal velocity until sprintTime runs out. Other scripts can clear
 * that flag on collision or set the grounding flags. A cooldown image is refilled on each dash and
 * drains over sprintCD seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMoveET : MonoBehaviour
{
    public Rigidbody2D Player;
    public float Speed = 100f;
    public float BounceForce = 1000f;
    public float diveForce = 1200f;
    public float moveSpeed = 6f;
    public bool IsGround = true;
    public bool IsNextJump = true;
    public float move;
    public float moveDirection;
    /// <summary>
    /// Starts at -10, so a dash is ready at load whenever sprintCD is 10 or less.
    /// </summary>
    private float lastSprintTime = -10f;

    [Header("水平冲刺参数")]
    public float sprintTime;
    public float sprintTimeLeft;
    public float sprintCD;
    public float sprintSpeed;
    /// <summary>
    /// Static, so collision scripts such as SprintIfCollide can end a dash without a reference to
    /// this component.
    /// </summary>
    public static bool isSprinting = false;
    [Header("CD冷却")]
    public Image CDImage;
    // 六核自爆装置
    private bool isUsing;
    private float littleGreenerUsedTime;
    /// <summary>
    /// Set to false on the first skill use and never set back in this class, so the skill works
    /// once per load of this component.
    /// </summary>
    private bool canUse = true;

    void Start()
    {
        // 获取角色刚体
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
        // The static flag outlives a scene reload, so a sprint cut short by death ends here.
        isSprinting = false;
    }

    private void FixedUpdate()
    {
        // JudgeDirection runs before Sprinting, so the dash uses this step's direction. A zero x
        // velocity keeps the last direction.
        JudgeDirection();
        Sprinting();
        // Drains the image at 1/sprintCD per second, e.g. with sprintCD 2 a full image empties in
        // 2 seconds; inside FixedUpdate, deltaTime is the fixed step.
        CDImage.fillAmount -= 1 / sprintCD * Time.deltaTime;
    }

    // 判断左右方向
    private void JudgeDirection()
    {
        // 向右
        if(Player.velocity.x > 0)
        {
            moveDirection = 1;
        }
        // 向左
        else if(Player.velocity.x < 0)
        {
            moveDirection = -1;
        }
    }

    // 上弹
    public void Jump()
    {
        // The first jump needs IsGround; after that, one air jump is allowed until a ground
        // collision sets IsNextJump again.
        if (IsGround == true)
        {
            Player.AddForce(new Vector2(0, BounceForce));
            IsGround = false;
        }
        else if (IsNextJump == true)
        {
            // Velocity is zeroed before the force is added, so the air jump starts from rest.
            Player.velocity = Vector2.zero;
            Player.AddForce(new Vector2(0, BounceForce));
            IsNextJump = false;
        }
        else return;
    }

    // 下蹲
    public void Dive()
    {
        // Velocity is zeroed before the downward force is added, so any jump is cancelled.
        Player.velocity = Vector2.zero;
        Player.AddForce(new Vector2(0, diveForce * -1));
    }

    // 左移动
    public void LeftMove()
    {
        // Input is ignored while dashing, so it cannot overwrite the dash velocity.
        if (isSprinting)
        {
            return;
        }
        moveDirection = -1;
        Player.AddForce(new Vector2(Speed * moveDirection, 0));
        // E.g. moveSpeed 6 gives a horizontal velocity of -6, and the vertical speed is kept.
        move = moveDirection * moveSpeed;
        Player.velocity = new Vector2(move, Player.velocity.y);
    }

    // 右移动
    public void RightMove()
    {
        if (isSprinting)
        {
            return;
        }
        moveDirection = 1;
        Player.AddForce(new Vector2(Speed * moveDirection, 0));
        move = moveDirection * moveSpeed;
        Player.velocity = new Vector2(move, Player.velocity.y);
    }

    // 冲刺
    public void Sprint()
    {
        // 没有移动则不加速
        if(moveDirection == 0)
        {
            // moveDirection starts at 0, so no dash is possible until the body has moved or a move
            // method has run.
            return;
        }

        // The cooldown is measured in seconds since level load, e.g. a last dash at 3 with
        // sprintCD 2 allows the next one from 5.
        if(Time.timeSinceLevelLoad >= lastSprintTime + sprintCD)
        {
            ReadyToSprint();
        }
    }
    
    // 准备开始冲刺
    private void ReadyToSprint()
    {
        isSprinting = true;
        // 重置参数
        sprintTimeLeft = sprintTime;
        // 更新记录最后一次冲刺时间
        lastSprintTime = Time.timeSinceLevelLoad;
        // Refilled to full here; FixedUpdate then drains it, so it empties about when the cooldown
        // ends.
        CDImage.fillAmount = 1.0f;
    }

    // 正在冲刺
    private void Sprinting()
    {
        if (isSprinting == true)
        {
            if (sprintTimeLeft > 0.0f)
            {
                // Vertical velocity is forced to 0, so the body moves level for the whole dash.
                Player.velocity = new Vector2(sprintSpeed * moveDirection, 0);
                sprintTimeLeft -= Time.deltaTime;
            }
            // Ends once the time is used up, a value of exactly zero included.
            if(sprintTimeLeft <= 0.0f)
            {
                Player.velocity = Vector2.zero;
                isSprinting = false;
            }
        }
    }

    // 监听是否触发技能
    public void SkillMonitor()
    {
        // Must be called regularly for the invincibility to end; no code in this class calls it.
        IsInvincibleTimeForLittleGreener();
    }


    /**
         *  角色技能总开关
         *  每个角色对应绑定的技能参照下面if句即可
         */ 
    public void Skill() {
        // The skill is chosen by the selected character's sprite name from PlayerSelect; any other
        // name does nothing.
        string name = PlayerSelect.playerName;
        if(name == "LittleGreener") {
            LittleGreener();
        }
    }


    /*———————————————————————————六核自爆装置———————————————————————————*/
    // 1.5秒内免疫敌人碰撞,1.5秒后检测
    public void LittleGreener() {
        // 使用技能[Q]
        if(canUse) {
            // 开启无敌
            Player.gameObject.GetComponent<PlayerAttribute>().IsInvincible = true;
            // 获取使用技能时间
            littleGreenerUsedTime = Time.timeSinceLevelLoad;
            // 标记技能正在使用
            isUsing = true;
            // 标记技能不可再次使用
            canUse = false;

        }
    }

    // 监控是否处在无敌时间
    public void IsInvincibleTimeForLittleGreener() {
        // 正在使用技能
        if(isUsing) {
            // 无敌时间耗尽后关闭无敌技能
            if(Time.timeSinceLevelLoad - littleGreenerUsedTime >= 1.5f) {
                // 关闭无敌
                Player.gameObject.GetComponent<PlayerAttribute>().IsInvincible = false;
                // 标记技能不再使用
                isUsing = false;
            }
        }
    }



}
