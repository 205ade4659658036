# The environment every run of the program, the agent and the tests shares (sourced by .ci/run).
export STANDIN_ROOT="$ROOT/run"
export MONO_IOMAP=all
export NTLM_USER_FILE="$STANDIN_ROOT/ntlm_users"
mkdir -p "$STANDIN_ROOT"
printf 'TFSDOM:tfsadmin:Passw0rd!\n' > "$NTLM_USER_FILE"
