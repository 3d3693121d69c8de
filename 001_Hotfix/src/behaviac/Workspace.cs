/*
 * Builds one behavior tree in code and fills the AgentMeta tables that agents and tree nodes look
 * up by numeric key. build_behavior_tree creates a fixed node hierarchy under the given
 * BehaviorTree and gives every node a class name string and an id. Once a child's whole subtree is
 * complete, it folds that child's HasEvents flag into the parent. BehaviorLoaderImplement.Load
 * fills two metas: one with Agent-level static and list methods, and one with CharacterAgent's
 * property and methods. It then registers both agent types by name, and UnLoad removes those type
 * registrations. The nested CMethod classes parse parameter strings in Load and evaluate them
 * against the running agent in Run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection.Emit;

namespace behaviac
{
	/// <summary>
	/// Only wires node instances together into one tree; no node is evaluated or ticked inside this
	/// class.
	/// </summary>
	public static class bt_roamandremotemonster
	{
		/// <summary>
		/// Builds the hierarchy into bt in one depth-first pass and returns true unconditionally.
		/// Each parent is attached to its own parent before its children are created, but its event
		/// flag is updated only after all its children are attached.
		/// </summary>
		public static bool build_behavior_tree(BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			// The tree itself gets id -1; every node below it has a non-negative id, and no two
			// nodes share one.
			bt.SetId(-1);
			bt.SetName("roamandremotemonster");
			bt.IsFSM = false;
			Sequence sequence = new Sequence();
			sequence.SetClassNameString("Sequence");
			sequence.SetId(0);
			bt.AddChild(sequence);
			// Condition 10 is the root sequence's first child, so when it fails the sequence stops
			// and IfElse 2 is not reached.
			Condition_bt_roamandremotemonster_node10 condition_bt_roamandremotemonster_node = new Condition_bt_roamandremotemonster_node10();
			condition_bt_roamandremotemonster_node.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node.SetId(10);
			sequence.AddChild(condition_bt_roamandremotemonster_node);
			// The event flag is an OR over children: false | true gives true, and nothing later in
			// this method clears a flag once set.
			sequence.SetHasEvents(sequence.HasEvents() | condition_bt_roamandremotemonster_node.HasEvents());
			// IfElse children are positional: the first added is the condition, the second runs
			// when it succeeds and the third when it fails. Every IfElse here must keep that
			// condition, then, else AddChild order.
			IfElse ifElse = new IfElse();
			ifElse.SetClassNameString("IfElse");
			ifElse.SetId(2);
			sequence.AddChild(ifElse);
			Condition_bt_roamandremotemonster_node1 condition_bt_roamandremotemonster_node2 = new Condition_bt_roamandremotemonster_node1();
			condition_bt_roamandremotemonster_node2.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node2.SetId(1);
			ifElse.AddChild(condition_bt_roamandremotemonster_node2);
			ifElse.SetHasEvents(ifElse.HasEvents() | condition_bt_roamandremotemonster_node2.HasEvents());
			// Then-branch of IfElse 2: IfElse 4 tests Condition 9, running Sequence 11 on success
			// and Action 27 otherwise.
			IfElse ifElse2 = new IfElse();
			ifElse2.SetClassNameString("IfElse");
			ifElse2.SetId(4);
			ifElse.AddChild(ifElse2);
			Condition_bt_roamandremotemonster_node9 condition_bt_roamandremotemonster_node3 = new Condition_bt_roamandremotemonster_node9();
			condition_bt_roamandremotemonster_node3.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node3.SetId(9);
			ifElse2.AddChild(condition_bt_roamandremotemonster_node3);
			ifElse2.SetHasEvents(ifElse2.HasEvents() | condition_bt_roamandremotemonster_node3.HasEvents());
			// Sequence 11 stops at Condition 12 if it fails; otherwise IfElse 13 uses Condition 14
			// to choose between IfElse 15 and Sequence 7.
			Sequence sequence2 = new Sequence();
			sequence2.SetClassNameString("Sequence");
			sequence2.SetId(11);
			ifElse2.AddChild(sequence2);
			Condition_bt_roamandremotemonster_node12 condition_bt_roamandremotemonster_node4 = new Condition_bt_roamandremotemonster_node12();
			condition_bt_roamandremotemonster_node4.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node4.SetId(12);
			sequence2.AddChild(condition_bt_roamandremotemonster_node4);
			sequence2.SetHasEvents(sequence2.HasEvents() | condition_bt_roamandremotemonster_node4.HasEvents());
			IfElse ifElse3 = new IfElse();
			ifElse3.SetClassNameString("IfElse");
			ifElse3.SetId(13);
			sequence2.AddChild(ifElse3);
			Condition_bt_roamandremotemonster_node14 condition_bt_roamandremotemonster_node5 = new Condition_bt_roamandremotemonster_node14();
			condition_bt_roamandremotemonster_node5.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node5.SetId(14);
			ifElse3.AddChild(condition_bt_roamandremotemonster_node5);
			ifElse3.SetHasEvents(ifElse3.HasEvents() | condition_bt_roamandremotemonster_node5.HasEvents());
			// IfElse 15 tests Condition 3: on success Sequence 5 runs Action 28 then Action 29,
			// otherwise Action 6 runs.
			IfElse ifElse4 = new IfElse();
			ifElse4.SetClassNameString("IfElse");
			ifElse4.SetId(15);
			ifElse3.AddChild(ifElse4);
			Condition_bt_roamandremotemonster_node3 condition_bt_roamandremotemonster_node6 = new Condition_bt_roamandremotemonster_node3();
			condition_bt_roamandremotemonster_node6.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node6.SetId(3);
			ifElse4.AddChild(condition_bt_roamandremotemonster_node6);
			ifElse4.SetHasEvents(ifElse4.HasEvents() | condition_bt_roamandremotemonster_node6.HasEvents());
			Sequence sequence3 = new Sequence();
			sequence3.SetClassNameString("Sequence");
			sequence3.SetId(5);
			ifElse4.AddChild(sequence3);
			Action_bt_roamandremotemonster_node28 action_bt_roamandremotemonster_node = new Action_bt_roamandremotemonster_node28();
			action_bt_roamandremotemonster_node.SetClassNameString("Action");
			action_bt_roamandremotemonster_node.SetId(28);
			sequence3.AddChild(action_bt_roamandremotemonster_node);
			sequence3.SetHasEvents(sequence3.HasEvents() | action_bt_roamandremotemonster_node.HasEvents());
			Action_bt_roamandremotemonster_node29 action_bt_roamandremotemonster_node2 = new Action_bt_roamandremotemonster_node29();
			action_bt_roamandremotemonster_node2.SetClassNameString("Action");
			action_bt_roamandremotemonster_node2.SetId(29);
			sequence3.AddChild(action_bt_roamandremotemonster_node2);
			sequence3.SetHasEvents(sequence3.HasEvents() | action_bt_roamandremotemonster_node2.HasEvents());
			// This OR must come after both actions were folded into sequence3. Placed earlier, it
			// would read sequence3's flag before its children reached it, and ifElse4 could stay
			// false when only an action has events.
			ifElse4.SetHasEvents(ifElse4.HasEvents() | sequence3.HasEvents());
			Action_bt_roamandremotemonster_node6 action_bt_roamandremotemonster_node3 = new Action_bt_roamandremotemonster_node6();
			action_bt_roamandremotemonster_node3.SetClassNameString("Action");
			action_bt_roamandremotemonster_node3.SetId(6);
			ifElse4.AddChild(action_bt_roamandremotemonster_node3);
			ifElse4.SetHasEvents(ifElse4.HasEvents() | action_bt_roamandremotemonster_node3.HasEvents());
			ifElse3.SetHasEvents(ifElse3.HasEvents() | ifElse4.HasEvents());
			// Else-branch of IfElse 13: Action 26 is reached only if Condition 8 succeeds first.
			Sequence sequence4 = new Sequence();
			sequence4.SetClassNameString("Sequence");
			sequence4.SetId(7);
			ifElse3.AddChild(sequence4);
			Condition_bt_roamandremotemonster_node8 condition_bt_roamandremotemonster_node7 = new Condition_bt_roamandremotemonster_node8();
			condition_bt_roamandremotemonster_node7.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node7.SetId(8);
			sequence4.AddChild(condition_bt_roamandremotemonster_node7);
			sequence4.SetHasEvents(sequence4.HasEvents() | condition_bt_roamandremotemonster_node7.HasEvents());
			Action_bt_roamandremotemonster_node26 action_bt_roamandremotemonster_node4 = new Action_bt_roamandremotemonster_node26();
			action_bt_roamandremotemonster_node4.SetClassNameString("Action");
			action_bt_roamandremotemonster_node4.SetId(26);
			sequence4.AddChild(action_bt_roamandremotemonster_node4);
			sequence4.SetHasEvents(sequence4.HasEvents() | action_bt_roamandremotemonster_node4.HasEvents());
			// Unwinding, innermost first: ifElse3 passes its finished flag into sequence2, then
			// sequence2 into ifElse2, so each level already includes everything beneath it.
			ifElse3.SetHasEvents(ifElse3.HasEvents() | sequence4.HasEvents());
			sequence2.SetHasEvents(sequence2.HasEvents() | ifElse3.HasEvents());
			ifElse2.SetHasEvents(ifElse2.HasEvents() | sequence2.HasEvents());
			Action_bt_roamandremotemonster_node27 action_bt_roamandremotemonster_node5 = new Action_bt_roamandremotemonster_node27();
			action_bt_roamandremotemonster_node5.SetClassNameString("Action");
			action_bt_roamandremotemonster_node5.SetId(27);
			ifElse2.AddChild(action_bt_roamandremotemonster_node5);
			ifElse2.SetHasEvents(ifElse2.HasEvents() | action_bt_roamandremotemonster_node5.HasEvents());
			ifElse.SetHasEvents(ifElse.HasEvents() | ifElse2.HasEvents());
			// Else-branch of IfElse 2: IfElse 16 tests Condition 17, running Sequence 18 on
			// success and Action 25 otherwise.
			IfElse ifElse5 = new IfElse();
			ifElse5.SetClassNameString("IfElse");
			ifElse5.SetId(16);
			ifElse.AddChild(ifElse5);
			Condition_bt_roamandremotemonster_node17 condition_bt_roamandremotemonster_node8 = new Condition_bt_roamandremotemonster_node17();
			condition_bt_roamandremotemonster_node8.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node8.SetId(17);
			ifElse5.AddChild(condition_bt_roamandremotemonster_node8);
			ifElse5.SetHasEvents(ifElse5.HasEvents() | condition_bt_roamandremotemonster_node8.HasEvents());
			// Sequence 18 puts Condition 19 in front of the random choice below, so the selector
			// runs only when that condition succeeds.
			Sequence sequence5 = new Sequence();
			sequence5.SetClassNameString("Sequence");
			sequence5.SetId(18);
			ifElse5.AddChild(sequence5);
			Condition_bt_roamandremotemonster_node19 condition_bt_roamandremotemonster_node9 = new Condition_bt_roamandremotemonster_node19();
			condition_bt_roamandremotemonster_node9.SetClassNameString("Condition");
			condition_bt_roamandremotemonster_node9.SetId(19);
			sequence5.AddChild(condition_bt_roamandremotemonster_node9);
			sequence5.SetHasEvents(sequence5.HasEvents() | condition_bt_roamandremotemonster_node9.HasEvents());
			// Chooses among its weighted children at random; each DecoratorWeight child wraps
			// exactly one action, 22 or 24.
			SelectorProbability_bt_roamandremotemonster_node20 selectorProbability_bt_roamandremotemonster_node = new SelectorProbability_bt_roamandremotemonster_node20();
			selectorProbability_bt_roamandremotemonster_node.SetClassNameString("SelectorProbability");
			selectorProbability_bt_roamandremotemonster_node.SetId(20);
			// The string names CharacterAgent's GetRandom, the float-returning method that Load
			// registers on the second meta.
			selectorProbability_bt_roamandremotemonster_node.Initialize("Self.behaviac::CharacterAgent::GetRandom()");
			sequence5.AddChild(selectorProbability_bt_roamandremotemonster_node);
			DecoratorWeight_bt_roamandremotemonster_node21 decoratorWeight_bt_roamandremotemonster_node = new DecoratorWeight_bt_roamandremotemonster_node21();
			decoratorWeight_bt_roamandremotemonster_node.SetClassNameString("DecoratorWeight");
			decoratorWeight_bt_roamandremotemonster_node.SetId(21);
			selectorProbability_bt_roamandremotemonster_node.AddChild(decoratorWeight_bt_roamandremotemonster_node);
			Action_bt_roamandremotemonster_node22 action_bt_roamandremotemonster_node6 = new Action_bt_roamandremotemonster_node22();
			action_bt_roamandremotemonster_node6.SetClassNameString("Action");
			action_bt_roamandremotemonster_node6.SetId(22);
			decoratorWeight_bt_roamandremotemonster_node.AddChild(action_bt_roamandremotemonster_node6);
			decoratorWeight_bt_roamandremotemonster_node.SetHasEvents(decoratorWeight_bt_roamandremotemonster_node.HasEvents() | action_bt_roamandremotemonster_node6.HasEvents());
			selectorProbability_bt_roamandremotemonster_node.SetHasEvents(selectorProbability_bt_roamandremotemonster_node.HasEvents() | decoratorWeight_bt_roamandremotemonster_node.HasEvents());
			// Second weighted branch, built like the first: the decorator is attached to the
			// selector before its Action 24 child is created.
			DecoratorWeight_bt_roamandremotemonster_node23 decoratorWeight_bt_roamandremotemonster_node2 = new DecoratorWeight_bt_roamandremotemonster_node23();
			decoratorWeight_bt_roamandremotemonster_node2.SetClassNameString("DecoratorWeight");
			decoratorWeight_bt_roamandremotemonster_node2.SetId(23);
			selectorProbability_bt_roamandremotemonster_node.AddChild(decoratorWeight_bt_roamandremotemonster_node2);
			Action_bt_roamandremotemonster_node24 action_bt_roamandremotemonster_node7 = new Action_bt_roamandremotemonster_node24();
			action_bt_roamandremotemonster_node7.SetClassNameString("Action");
			action_bt_roamandremotemonster_node7.SetId(24);
			decoratorWeight_bt_roamandremotemonster_node2.AddChild(action_bt_roamandremotemonster_node7);
			decoratorWeight_bt_roamandremotemonster_node2.SetHasEvents(decoratorWeight_bt_roamandremotemonster_node2.HasEvents() | action_bt_roamandremotemonster_node7.HasEvents());
			selectorProbability_bt_roamandremotemonster_node.SetHasEvents(selectorProbability_bt_roamandremotemonster_node.HasEvents() | decoratorWeight_bt_roamandremotemonster_node2.HasEvents());
			// The selector's flag is folded into sequence5 only after both weighted branches were
			// folded into the selector.
			sequence5.SetHasEvents(sequence5.HasEvents() | selectorProbability_bt_roamandremotemonster_node.HasEvents());
			ifElse5.SetHasEvents(ifElse5.HasEvents() | sequence5.HasEvents());
			Action_bt_roamandremotemonster_node25 action_bt_roamandremotemonster_node8 = new Action_bt_roamandremotemonster_node25();
			action_bt_roamandremotemonster_node8.SetClassNameString("Action");
			action_bt_roamandremotemonster_node8.SetId(25);
			ifElse5.AddChild(action_bt_roamandremotemonster_node8);
			ifElse5.SetHasEvents(ifElse5.HasEvents() | action_bt_roamandremotemonster_node8.HasEvents());
			ifElse.SetHasEvents(ifElse.HasEvents() | ifElse5.HasEvents());
			sequence.SetHasEvents(sequence.HasEvents() | ifElse.HasEvents());
			// The root's flag ends as the OR of every node's flag in the tree, because each level
			// folded in its children before being folded into its own parent.
			bt.SetHasEvents(bt.HasEvents() | sequence.HasEvents());
			return true;
		}
	}
	/// <summary>
	/// Supplies agent metadata keyed by numbers. Load adds method and property entries and type
	/// registrations, and UnLoad reverses the type registrations.
	/// </summary>
	public class BehaviorLoaderImplement : behaviac.BehaviorLoader
	{
		public override bool Load()
		{ 
			AgentMeta.TotalSignature = (uint)1256113593;

			// The first meta holds only Agent-level entries: the static LogMessage wrapper and the
			// five list helpers. Its constructor argument and the table key on the next statement
			// are different numbers.
			AgentMeta agentMeta = new AgentMeta((uint)24743406);

			// After agentMeta is reassigned below, this table entry is the only reference this
			// method keeps to the first meta.
			AgentMeta._AgentMetas_[(uint)2436498804] = agentMeta;


			// Static wrapper: takes no agent and passes its single string argument straight to
			// Agent.LogMessage.
			agentMeta.RegisterMethod((uint)1045109914, new CAgentStaticMethodVoid<string>((string param0) => 
			{
				Agent.LogMessage(param0);
			}));

			// The list helpers are class instances rather than lambdas because they parse
			// parameter strings in Load and keep the results as fields; see the nested classes
			// below.
			agentMeta.RegisterMethod((uint)2521019022, new CMethod_behaviac_Agent_VectorAdd());

			agentMeta.RegisterMethod((uint)2306090221, new CMethod_behaviac_Agent_VectorClear());

			agentMeta.RegisterMethod((uint)3483755530, new CMethod_behaviac_Agent_VectorContains());

			agentMeta.RegisterMethod((uint)505785840, new CMethod_behaviac_Agent_VectorLength());

			agentMeta.RegisterMethod((uint)502968959, new CMethod_behaviac_Agent_VectorRemove());
			// Reassigning the variable sends every registration from here on to the second meta,
			// which holds the CharacterAgent entries.
			agentMeta = new AgentMeta((uint)3765003327);

			AgentMeta._AgentMetas_[(uint)3558071356] = agentMeta;


			// Registered with a name, a setter that writes followTarget and a getter that reads
			// it. Both cast self to CharacterAgent, which throws InvalidCastException for any
			// other agent type.
			agentMeta.RegisterMemberProperty((uint)2368335142, new CMemberProperty<CharacterAgent>("followTarget",(Agent self, CharacterAgent value) => { ((CharacterAgent)self).followTarget = value; },(Agent self) => { return ((CharacterAgent)self).followTarget; }));

			agentMeta.RegisterMethod((uint)2315497993, new CAgentMethodVoid<CharacterAgent>((Agent self, CharacterAgent attacker) => 
			{
			}));

			// Lambdas of this form take the running agent, cast it to CharacterAgent and return
			// the called method's result directly, with no parameters to parse.
			agentMeta.RegisterMethod((uint)2062982811, new CAgentMethod<EBTStatus>((Agent self) => 
			{
				return ((CharacterAgent)self).DoIdle();
			}));

			agentMeta.RegisterMethod((uint)4099246109, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).FindEnemyTarget();
			}));

			// The float returned here is the random source that SelectorProbability 20 names in
			// its Initialize string.
			agentMeta.RegisterMethod((uint)1365081243, new CAgentMethod<float>((Agent self) => 
			{
				return ((CharacterAgent)self).GetRandom();
			}));

			agentMeta.RegisterMethod((uint)567506883, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsCanAtk();
			}));

			agentMeta.RegisterMethod((uint)2279649270, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsCanRemote();
			}));

			agentMeta.RegisterMethod((uint)929225785, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsCanTriggerDiePassive();
			}));

			agentMeta.RegisterMethod((uint)3220758297, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsDoingAtk();
			}));

			agentMeta.RegisterMethod((uint)578385942, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsFollowTarget();
			}));

			agentMeta.RegisterMethod((uint)2703685092, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsHaveFollowTarget();
			}));

			agentMeta.RegisterMethod((uint)4050095103, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsInAtkRange();
			}));

			agentMeta.RegisterMethod((uint)3738256160, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsInPatrolRange();
			}));

			// Methods that take an argument use nested classes instead of lambdas, since the
			// argument must be parsed from a string and evaluated on each call.
			agentMeta.RegisterMethod((uint)3548506899, new CMethod_behaviac_CharacterAgent_IsInTrackRange());

			agentMeta.RegisterMethod((uint)3759797162, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).IsPatrol();
			}));

			agentMeta.RegisterMethod((uint)821479556, new CMethod_behaviac_CharacterAgent_IsSwtichTarget());

			agentMeta.RegisterMethod((uint)1045109914, new CAgentStaticMethodVoid<string>((string param0) => 
			{
				Agent.LogMessage(param0);
			}));

			agentMeta.RegisterMethod((uint)344087300, new CAgentMethod<EBTStatus>((Agent self) => 
			{
				return ((CharacterAgent)self).MoveToInitPos();
			}));

			agentMeta.RegisterMethod((uint)2678656077, new CAgentMethod<EBTStatus>((Agent self) => 
			{
				return ((CharacterAgent)self).MoveToRemotePos();
			}));

			agentMeta.RegisterMethod((uint)1793645156, new CAgentMethod<EBTStatus>((Agent self) => 
			{
				return ((CharacterAgent)self).MoveToTarget();
			}));

			agentMeta.RegisterMethod((uint)3894315252, new CAgentMethod<EBTStatus>((Agent self) => 
			{
				return ((CharacterAgent)self).RandomMove();
			}));

			agentMeta.RegisterMethod((uint)1345917948, new CAgentMethod<EBTStatus>((Agent self) => 
			{
				return ((CharacterAgent)self).RoamMove();
			}));

			agentMeta.RegisterMethod((uint)2591732784, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).SelectFitSkill();
			}));

			agentMeta.RegisterMethod((uint)662323486, new CMethod_behaviac_CharacterAgent_SetFollowTarget());

			agentMeta.RegisterMethod((uint)3643303191, new CAgentMethod<bool>((Agent self) => 
			{
				return ((CharacterAgent)self).TargetIsInTrackRange();
			}));

			agentMeta.RegisterMethod((uint)4191199369, new CAgentMethod<EBTStatus>((Agent self) => 
			{
				return ((CharacterAgent)self).ToDie();
			}));

			agentMeta.RegisterMethod((uint)2129264648, new CAgentMethod<EBTStatus>((Agent self) => 
			{
				return ((CharacterAgent)self).UseSkill();
			}));

			// The five list helpers are added again to this second meta under the same keys used
			// on the first, so either meta can resolve them.
			agentMeta.RegisterMethod((uint)2521019022, new CMethod_behaviac_Agent_VectorAdd());

			agentMeta.RegisterMethod((uint)2306090221, new CMethod_behaviac_Agent_VectorClear());

			agentMeta.RegisterMethod((uint)3483755530, new CMethod_behaviac_Agent_VectorContains());

			agentMeta.RegisterMethod((uint)505785840, new CMethod_behaviac_Agent_VectorLength());

			agentMeta.RegisterMethod((uint)502968959, new CMethod_behaviac_Agent_VectorRemove());

			// Types are registered only after both metas are filled; UnLoad must pass these same
			// type and name pairs to undo them.
			AgentMeta.Register<Agent>("behaviac.Agent");
			AgentMeta.Register<CharacterAgent>("behaviac.CharacterAgent");

			return true;
		}

		/// <summary>
		/// Reverses only the two Register calls at the end of Load, using the same type and name
		/// pairs, and returns true unconditionally.
		/// </summary>
		public override bool UnLoad()
		{
			AgentMeta.UnRegister<Agent>("behaviac.Agent");
			AgentMeta.UnRegister<CharacterAgent>("behaviac.CharacterAgent");
			return true;
		}

		/// <summary>
		/// Calls Agent.VectorAdd with a list and an item resolved from parameter strings. Load must
		/// run before Run, because Run dereferences _param0 and _param1, which only Load assigns.
		/// </summary>
		class CMethod_behaviac_Agent_VectorAdd : behaviac.CAgentMethodVoidBase
		{
			private behaviac.IInstanceMember _param0;
			private behaviac.IInstanceMember _param1;

			public CMethod_behaviac_Agent_VectorAdd()
			{
			}

			/// <summary>
			/// The copy constructor hands rhs to the base only; this class's parameter fields are
			/// assigned solely in Load.
			/// </summary>
			public CMethod_behaviac_Agent_VectorAdd(CMethod_behaviac_Agent_VectorAdd rhs) : base(rhs)
			{
			}

			/// <summary>
			/// Returns a new instance built through the copy constructor. It carries the base state
			/// of this object, but its parameter fields stay null until Load is called on it.
			/// </summary>
			public override IMethod	Clone()
			{
				return new CMethod_behaviac_Agent_VectorAdd(this);
			}

			/// <summary>
			/// The instance string is stored for the base. paramStrs needs at least two entries,
			/// since indices 0 and 1 are read and a shorter array throws IndexOutOfRangeException.
			/// </summary>
			public override void Load(string instance, string[] paramStrs)
			{
				this._instance = instance;
				// The first parameter is parsed as an IList property; the second is parsed as
				// object, so an element of any type can be added.
				this._param0 = AgentMeta.ParseProperty<System.Collections.IList>(paramStrs[0]);
				this._param1 = AgentMeta.ParseProperty<object>(paramStrs[1]);
			}

			public override void Run(Agent self)
			{
				// Both values are read from self at call time, so the list and item reflect the
				// agent's current state, not its state when Load ran.
				Agent.VectorAdd((System.Collections.IList)this._param0.GetValueObject(self), this._param1.GetValueObject(self));
			}
		}
		/// <summary>
		/// Same pattern with one parameter: Run clears whatever IList _param0 yields for the
		/// current agent.
		/// </summary>
		class CMethod_behaviac_Agent_VectorClear : behaviac.CAgentMethodVoidBase
		{
			private behaviac.IInstanceMember _param0;

			public CMethod_behaviac_Agent_VectorClear()
			{
			}

			public CMethod_behaviac_Agent_VectorClear(CMethod_behaviac_Agent_VectorClear rhs) : base(rhs)
			{
			}

			public override IMethod	Clone()
			{
				return new CMethod_behaviac_Agent_VectorClear(this);
			}

			public override void Load(string instance, string[] paramStrs)
			{
				this._instance = instance;
				this._param0 = AgentMeta.ParseProperty<System.Collections.IList>(paramStrs[0]);
			}

			public override void Run(Agent self)
			{
				Agent.VectorClear((System.Collections.IList)this._param0.GetValueObject(self));
			}
		}
		/// <summary>
		/// Returns a value instead of void: Run writes the VectorContains result into
		/// _returnValue.value, which is held by the base class.
		/// </summary>
		class CMethod_behaviac_Agent_VectorContains : behaviac.CAgentMethodBase<System.Boolean>
		{
			private behaviac.IInstanceMember _param0;
			private behaviac.IInstanceMember _param1;

			public CMethod_behaviac_Agent_VectorContains()
			{
			}

			public CMethod_behaviac_Agent_VectorContains(CMethod_behaviac_Agent_VectorContains rhs) : base(rhs)
			{
			}

			public override IMethod	Clone()
			{
				return new CMethod_behaviac_Agent_VectorContains(this);
			}

			public override void Load(string instance, string[] paramStrs)
			{
				this._instance = instance;
				this._param0 = AgentMeta.ParseProperty<System.Collections.IList>(paramStrs[0]);
				this._param1 = AgentMeta.ParseProperty<object>(paramStrs[1]);
			}

			public override void Run(Agent self)
			{
				this._returnValue.value = Agent.VectorContains((System.Collections.IList)this._param0.GetValueObject(self), this._param1.GetValueObject(self));
			}
		}
		/// <summary>
		/// Like VectorContains, except the stored result is the int from Agent.VectorLength and
		/// only paramStrs[0] is read.
		/// </summary>
		class CMethod_behaviac_Agent_VectorLength : behaviac.CAgentMethodBase<int>
		{
			private behaviac.IInstanceMember _param0;

			public CMethod_behaviac_Agent_VectorLength()
			{
			}

			public CMethod_behaviac_Agent_VectorLength(CMethod_behaviac_Agent_VectorLength rhs) : base(rhs)
			{
			}

			public override IMethod	Clone()
			{
				return new CMethod_behaviac_Agent_VectorLength(this);
			}

			public override void Load(string instance, string[] paramStrs)
			{
				this._instance = instance;
				this._param0 = AgentMeta.ParseProperty<System.Collections.IList>(paramStrs[0]);
			}

			public override void Run(Agent self)
			{
				this._returnValue.value = Agent.VectorLength((System.Collections.IList)this._param0.GetValueObject(self));
			}
		}
		/// <summary>
		/// Same two-parameter pattern as VectorAdd, but calling Agent.VectorRemove with the list
		/// and the item.
		/// </summary>
		class CMethod_behaviac_Agent_VectorRemove : behaviac.CAgentMethodVoidBase
		{
			private behaviac.IInstanceMember _param0;
			private behaviac.IInstanceMember _param1;

			public CMethod_behaviac_Agent_VectorRemove()
			{
			}

			public CMethod_behaviac_Agent_VectorRemove(CMethod_behaviac_Agent_VectorRemove rhs) : base(rhs)
			{
			}

			public override IMethod	Clone()
			{
				return new CMethod_behaviac_Agent_VectorRemove(this);
			}

			public override void Load(string instance, string[] paramStrs)
			{
				this._instance = instance;
				this._param0 = AgentMeta.ParseProperty<System.Collections.IList>(paramStrs[0]);
				this._param1 = AgentMeta.ParseProperty<object>(paramStrs[1]);
			}

			public override void Run(Agent self)
			{
				Agent.VectorRemove((System.Collections.IList)this._param0.GetValueObject(self), this._param1.GetValueObject(self));
			}
		}
		/// <summary>
		/// Unlike the list helpers, these methods run on a particular agent: Run resolves the agent
		/// named by _instance and calls the CharacterAgent method on it.
		/// </summary>
		class CMethod_behaviac_CharacterAgent_IsInTrackRange : behaviac.CAgentMethodBase<System.Boolean>
		{
			private behaviac.IInstanceMember _target;

			public CMethod_behaviac_CharacterAgent_IsInTrackRange()
			{
			}

			public CMethod_behaviac_CharacterAgent_IsInTrackRange(CMethod_behaviac_CharacterAgent_IsInTrackRange rhs) : base(rhs)
			{
			}

			public override IMethod	Clone()
			{
				return new CMethod_behaviac_CharacterAgent_IsInTrackRange(this);
			}

			public override void Load(string instance, string[] paramStrs)
			{
				this._instance = instance;
				// The target is parsed as a CharacterAgent property; only paramStrs[0] is read.
				this._target = AgentMeta.ParseProperty<CharacterAgent>(paramStrs[0]);
			}

			public override void Run(Agent self)
			{
				// GetParentAgent resolves the stored instance name relative to self. The argument
				// on the next line is still evaluated against self, not against pAgent.
				Agent pAgent = Utils.GetParentAgent(self, this._instance);
				// Either cast throws InvalidCastException if the resolved agent or the target
				// value has another type. A null target passes the cast and reaches IsInTrackRange
				// as null.
				this._returnValue.value = ((CharacterAgent)pAgent).IsInTrackRange((CharacterAgent)this._target.GetValueObject(self));
			}
		}
		/// <summary>
		/// Same shape as IsInTrackRange: the new target is read from self, the call goes to the
		/// agent named by _instance, and the bool is stored in _returnValue.value.
		/// </summary>
		class CMethod_behaviac_CharacterAgent_IsSwtichTarget : behaviac.CAgentMethodBase<System.Boolean>
		{
			private behaviac.IInstanceMember _newTarget;

			public CMethod_behaviac_CharacterAgent_IsSwtichTarget()
			{
			}

			public CMethod_behaviac_CharacterAgent_IsSwtichTarget(CMethod_behaviac_CharacterAgent_IsSwtichTarget rhs) : base(rhs)
			{
			}

			public override IMethod	Clone()
			{
				return new CMethod_behaviac_CharacterAgent_IsSwtichTarget(this);
			}

			public override void Load(string instance, string[] paramStrs)
			{
				this._instance = instance;
				this._newTarget = AgentMeta.ParseProperty<CharacterAgent>(paramStrs[0]);
			}

			public override void Run(Agent self)
			{
				Agent pAgent = Utils.GetParentAgent(self, this._instance);
				this._returnValue.value = ((CharacterAgent)pAgent).IsSwtichTarget((CharacterAgent)this._newTarget.GetValueObject(self));
			}
		}
		/// <summary>
		/// Void counterpart of the two classes above: nothing is returned, and the only effect is
		/// the SetFollowTarget call on the resolved agent.
		/// </summary>
		class CMethod_behaviac_CharacterAgent_SetFollowTarget : behaviac.CAgentMethodVoidBase
		{
			private behaviac.IInstanceMember _target;

			public CMethod_behaviac_CharacterAgent_SetFollowTarget()
			{
			}

			public CMethod_behaviac_CharacterAgent_SetFollowTarget(CMethod_behaviac_CharacterAgent_SetFollowTarget rhs) : base(rhs)
			{
			}

			public override IMethod	Clone()
			{
				return new CMethod_behaviac_CharacterAgent_SetFollowTarget(this);
			}

			public override void Load(string instance, string[] paramStrs)
			{
				this._instance = instance;
				this._target = AgentMeta.ParseProperty<CharacterAgent>(paramStrs[0]);
			}

			public override void Run(Agent self)
			{
				// The agent receiving the call and the source of the target can differ: pAgent
				// comes from _instance, while the target value is read from self.
				Agent pAgent = Utils.GetParentAgent(self, this._instance);
				((CharacterAgent)pAgent).SetFollowTarget((CharacterAgent)this._target.GetValueObject(self));
			}
		}
	}
}
