-- The game's Lua side starts here: the start-up calls Main() once the wraps are bound.
function Main()
    print("Lua Main() started")
end
