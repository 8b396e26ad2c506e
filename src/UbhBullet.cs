/*
 * Moves a pooled bullet each frame along its local right axis from the moment Shot is called until
 * its lifetime runs out or the object is disabled. Shot starts one MoveCoroutine, and the
 * _Shooting flag stops a second one from starting. Each frame the coroutine counts down the
 * lifetime, then steers by homing, wave or a plain turn (in that order of precedence), then adds
 * acceleration to the speed and moves. OnDisable stops the coroutine and clears the shared state
 * so a despawned bullet can be shot again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// UbhBulletのサンプルスクリプト.<br />
/// 弾を移動させるスクリプトです.
/// </summary>
public class UbhBullet : UbhMonoBehaviour
{
	/// <summary>
	/// 生存時間.<br />
	/// この時間を経過したら自身を消去します.<br />
	/// 0以下の場合は経過による消去を行いません.
	/// </summary>
    [HideInInspector]
	public float LifeTime;

	/// <summary>
	/// 弾のスポーンプール.<br />
	/// 弾生存時間切れによる消去の際に使われます.
	/// </summary>
    [HideInInspector]
	public PathologicalGames.SpawnPool Pool;

	/// <summary>
	/// Set by Shot and cleared only in OnDisable, so a bullet fires once per activation.
	/// </summary>
	private bool _Shooting = false;
    /// <summary>
    /// Copied from LifeTime in Shot; a value of zero or less means the bullet never expires by
    /// time.
    /// </summary>
    private float _lifeCountdown = 0.0f;

    void OnDisable()
    {
        // Stops MoveCoroutine, which otherwise loops forever, and then resets the transform and
        // flags so the pooled object starts clean next time.
        StopAllCoroutines();
        UbhTransformExtention.SetPosition(_Transform, 0.0f, 0.0f, 0.0f);
        UbhTransformExtention.SetRotation(_Transform, 0.0f, 0.0f, 0.0f);
        this._Shooting = false;
        this._lifeCountdown = 0.0f;
    }

    public void Shot( float speed, float angle, float accelSpeed, float accelTurn, bool homing, Transform homingTarget, float homingAngleRange, bool wave, float waveSpeed, float waveRangeSize )
    {
		// A second call while the bullet is flying is ignored, so speed and angle cannot be
		// overwritten mid-flight.
		if ( this._Shooting ) {
			return;
		}
		this._Shooting = true;

        // 個別設定の生存時間があれば設定.
        this._lifeCountdown = this.LifeTime;

		StartCoroutine( MoveCoroutine( speed, angle, accelSpeed, accelTurn, homing, homingTarget, homingAngleRange, wave, waveSpeed, waveRangeSize ) );
	}

	IEnumerator MoveCoroutine( float speed, float angle, float accelSpeed, float accelTurn, bool homing, Transform homingTarget, float homingAngleRange, bool wave, float waveSpeed, float waveRangeSize ) {

        // The starting heading is set once; after that each branch below changes the rotation
        // every frame.
        UbhTransformExtention.SetRotationZ(this._Transform, angle);

        float selfFrameCnt = 0.0f;
        float dt = 0.0f;

        // Runs one step per frame, because of the yield at the bottom, until the lifetime ends or
        // the coroutine is stopped.
        while (true) {

			dt = Time.deltaTime;

            // 寿命処理.
            if ( 0.0f < this._lifeCountdown ) {

                this._lifeCountdown -= dt;
                // Ending here without Pool set leaves the bullet in place and stops it moving.
                if ( this._lifeCountdown <= 0.0f ) {

                    if ( this.Pool != null ) {
                        this.Pool.Despawn( this.transform );
                    }
                    yield break;
                }
            }

            // ホーミング.
            if ( homing ) {

                if ( homingTarget != null && 0.0f < homingAngleRange ) {

                    float zAngle = UbhUtil.GetZangleFromTransformPosition( this._Transform, homingTarget );
                    float myAngle = UbhUtil.GetZeroTo360Angle( this._Transform.eulerAngles.z );
                    // Re-expresses the target angle within 180 degrees of the current heading so
                    // the shorter turn is chosen, e.g. heading 350 and target 10 gives DeltaAngle
                    // 20, zAngle 370, turn +20.
                    zAngle = myAngle + Mathf.DeltaAngle( myAngle, zAngle );
                    if ( myAngle < zAngle ) {
                        float turnAngle = zAngle - myAngle;
                        // Lowers the turn in steps of 1 until it is no more than homingAngleRange,
                        // e.g. 47.5 with range 10 becomes 9.5; the rotation applied is then turn ×
                        // dt × 5.
                        while ( homingAngleRange < turnAngle ) {
                            turnAngle -= 1.0f;
                        }
                        this._Transform.AddRotationZ( turnAngle * dt * 5.0f );
                    } else {
                        float turnAngle = myAngle - zAngle;
                        while ( homingAngleRange < turnAngle ) {
                            turnAngle -= 1.0f;
                        }
                        this._Transform.AddRotationZ( -turnAngle * dt * 5.0f );
                    }
                }
            } else if ( wave ) {

                // The base angle drifts by accelTurn per second, and the sine wave swings around
                // it.
                angle += accelTurn * dt;

                if ( 0.0f < waveSpeed && 0.0f < waveRangeSize ) {

                    // Swings up to half of waveRangeSize each way, e.g. range 40 gives angle ±20;
                    // the phase follows frame count, not time.
                    float waveAngle = angle + (waveRangeSize / 2) * Mathf.Sin( selfFrameCnt * waveSpeed / 100.0f );
                    UbhTransformExtention.SetRotationZ(this._Transform, waveAngle);
                }

                selfFrameCnt++;
            } else {
                this._Transform.AddRotationZ(accelTurn * dt);
            }

            // 加速処理.
            speed += accelSpeed * dt;
            // 移動処理.
            this._Transform.position += this._Transform.right.normalized * speed * dt;

            yield return 0;
        }
    }
}
