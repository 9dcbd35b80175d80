/*
 * Keyboard movement for a player body. The up arrow jumps, with one extra jump in the air; the
 * down arrow dives; A and D push sideways; and pressing left or right while holding A or D dashes,
 * with a two-second cooldown. Each action adds a force and then sets the horizontal velocity to
 * the Horizontal axis times moveSpeed, so sideways speed follows the input axis. IsGround and
 * IsNextJump are public and are only cleared in this class.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    //速度
    public float Speed = 10;

    //弹跳力度
    public float BounceForce = 200;

    //下砸力度
    public float diveForce = 500;

    //记录水平输入的值
    public float horizontal;

    //移动速度
    public float moveSpeed = 6;

    //移动值
    public float move;

    //引用刚体
    private Rigidbody2D Player;

    //是否在地板
    public bool IsGround = true;

    //连跳
    public bool IsNextJump = true;

    //判断冲刺
    private bool IsSprint = true;
    /// <summary>
    /// The force used for a dash; a right dash uses it as is and a left dash uses its negative.
    /// </summary>
    public float sprintSpeed = 3000;
    //冲刺计时器
    private float timer;

    void Start()
    {
        //获取刚体
        Player = transform.GetComponent<Rigidbody2D>();
    }
    void Update()
    {
        MoveMent();
    }
    private void MoveMent()
    {
        //控制角色上下左右移动
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // The first jump needs IsGround. Once it is used, the next press takes the air-jump
            // branch.
            if (IsGround == true)
            {
                Player.AddForce(new Vector2(0, BounceForce));
                // 接受的横坐标
                horizontal = Input.GetAxis("Horizontal");
                move = horizontal * moveSpeed;
                Player.velocity = new Vector2(move, Player.velocity.y);

                IsGround = false;
            }
            else if(IsNextJump == true)
            {
                // Velocity is zeroed before the force is added, so the air jump starts from rest
                // however fast the body was falling.
                Player.velocity = Vector2.zero;
                Player.AddForce(new Vector2(0, BounceForce));
                // 接受的横坐标
                horizontal = Input.GetAxis("Horizontal");
                move = horizontal * moveSpeed;
                Player.velocity = new Vector2(move, Player.velocity.y);

                IsNextJump = false;
            }
            else return;
        }

        // Reached only when the up arrow was not pressed or a jump was taken; a press with no
        // jumps left returned above and skipped every later check in that frame.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            Player.velocity = Vector2.zero;
            // Velocity is zeroed before the downward force is added, so the dive starts from rest.
            Player.AddForce(new Vector2(0,diveForce*-1));
            // 接受的横坐标
            horizontal = Input.GetAxis("Horizontal");
            move = horizontal * moveSpeed;
            Player.velocity = new Vector2(move, Player.velocity.y);
        }

        if(Input.GetKey(KeyCode.A))
        {
            Player.AddForce(new Vector2(Speed * -1, 0));
            // 接受的横坐标
            horizontal = Input.GetAxis("Horizontal");
            // The axis sets the speed, e.g. a full axis of -1 with moveSpeed 6 gives a velocity of
            // -6.
            move = horizontal * moveSpeed;
            Player.velocity = new Vector2(move, Player.velocity.y);
            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                // A dash is allowed once at least 2 seconds of game time have passed since the
                // last one. timer starts at 0, so the first dash needs Time.time of at least 2.
                if (Time.time - timer >= 2)
                {
                    IsSprint = true;
                }
                else
                {
                    IsSprint = false;
                }
                
                if (IsSprint == true)
                {
                    Player.velocity = Vector2.zero;
                    Player.AddForce(new Vector2(sprintSpeed * -1 , 0));
                    // 接受的横坐标
                    horizontal = Input.GetAxis("Horizontal");
                    move = horizontal * moveSpeed;
                    Player.velocity = new Vector2(move, Player.velocity.y);
                    // Only a dash that actually happens restarts the cooldown.
                    timer = Time.time;
                    IsSprint = false;
                }
            }
        }
        if (Input.GetKey(KeyCode.D))
        {
            Player.AddForce(new Vector2(Speed, 0));
            // 接受的横坐标
            horizontal = Input.GetAxis("Horizontal");
            move = horizontal * moveSpeed;
            Player.velocity = new Vector2(move, Player.velocity.y);
            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                // Same 2-second cooldown as the left dash, sharing the same timer, so dashing
                // either way blocks both directions.
                if (Time.time - timer >= 2)
                {
                    IsSprint = true;
                }
                else
                {
                    IsSprint = false;
                }

                if (IsSprint == true)
                {
                    Player.velocity = Vector2.zero;
                    Player.AddForce(new Vector2(sprintSpeed,0));
                    // 接受的横坐标
                    horizontal = Input.GetAxis("Horizontal");
                    move = horizontal * moveSpeed;
                    Player.velocity = new Vector2(move, Player.velocity.y);
                    timer = Time.time;
                    IsSprint = false;
                }
            }
        }
    }
}
